/*
 * Localizes the start button's label in Start, and tints its text and bracket sprite with the
 * shared green apply color.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartGameButtonController : MonoBehaviour
{
    public Text StartButtonT;
    public SpriteRenderer Bracket;

    void Start()
    {
        StartButtonT.text = LanguageManager.Instance.GetItemFromDictionary("FourWinsOptStartButton");
        StartButtonT.color = Colors.ApplyColorGreen;
        Bracket.color = Colors.ApplyColorGreen;
    }

    void Update()
    {
        
    }
}
