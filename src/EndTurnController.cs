using UnityEngine;
using UnityEngine.UI;

public class EndTurnController : MonoBehaviour
{
    public Text EndTurn;

    // Start is called before the first frame update
    void Start()
    {
        // The language is read once at start, so a language change later does not update this
        // label.
        int languageIdentifier = LanguageManager.Instance.GetLanguageIdentifier();
        EndTurn.text = LanguageManager.Instance.Dictionary["FourWinsEndTurn"][languageIdentifier];
    }

    // Update is called once per frame
    void Update()
    {
    }
}
