/*
 * Writes the localized name of the current game difficulty into a UI text once, on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeShowcaseController : MonoBehaviour {

    public Text gameModeSC;

	// Use this for initialization
    void Start () {
        ToggleText();
    }

	// Update is called once per frame
	void Update () {
		
	}

    internal void ToggleText()
    {
        // The language identifier selects the entry in each key's string array, so every key
        // looked up here needs a string at that index.
        int lInt = LanguageManager.Instance.GetLanguageIdentifier();
        // The switch has a default, so this empty value is always replaced before use.
        string lString = "";
        switch (GlobalManager.gameSetting.GameHardness)
        {
            case GlobalManager.GameHardness.VeryEasy:
                lString = LanguageManager.Instance.Dictionary["GameModeVeryEasy"][lInt];
                break;
            case GlobalManager.GameHardness.Easy:
                lString = LanguageManager.Instance.Dictionary["GameModeEasy"][lInt];
                break;
            case GlobalManager.GameHardness.Medium:
                lString = LanguageManager.Instance.Dictionary["GameModeMedium"][lInt];
                break;
            case GlobalManager.GameHardness.Hard:
                lString = LanguageManager.Instance.Dictionary["GameModeHard"][lInt];
                break;
            // Any difficulty not matched above, including Challenge, gets the Challenge text.
            default:
                lString = LanguageManager.Instance.Dictionary["GameModeChallenge"][lInt];
                break;
        }
        gameModeSC.text = lString;
    }
}
