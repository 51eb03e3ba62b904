using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Localises the confirmation overlay's labels once at start; switching language later leaves them
/// unchanged.
/// </summary>
public class OverlayController : MonoBehaviour
{
    public Text Yes;
    public Text No;
    public Text Sure;
    // Start is called before the first frame update
    void Start()
    {
        // The language identifier is used as the index into each dictionary entry, so every entry
        // used here needs a value at that index.
        int languageindex = LanguageManager.Instance.GetLanguageIdentifier();
        Yes.text = LanguageManager.Instance.Dictionary["GameYes"][languageindex];
        No.text = LanguageManager.Instance.Dictionary["GameNo"][languageindex];
        Sure.text = LanguageManager.Instance.Dictionary["FourGameSure"][languageindex];
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
