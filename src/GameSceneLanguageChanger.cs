/*
 * Fills the game scene's button, label and exit-overlay texts with strings in the current language
 * once, on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneLanguageChanger : MonoBehaviour {

    public Text Apply, Reset, Life, RollsLeft, Score;

    [Header("Overlay")]
    public Text YesT, NoT, SureT;

    public Text TimerWatch;

	// Use this for initialization
	void Start () {
        // The same index picks the language from each key's string array for every label below.
        int lInt = LanguageManager.Instance.GetLanguageIdentifier();
        this.Apply.text = LanguageManager.Instance.Dictionary["GameApply"][lInt];
        this.Reset.text = LanguageManager.Instance.Dictionary["GameReset"][lInt];
        this.Life.text = LanguageManager.Instance.Dictionary["GameLife"][lInt];
        this.RollsLeft.text = LanguageManager.Instance.Dictionary["GameDiceRolls"][lInt];
        this.Score.text = LanguageManager.Instance.Dictionary["GameScore"][lInt];

        YesT.text = LanguageManager.Instance.Dictionary["GameYes"][lInt];
        NoT.text = LanguageManager.Instance.Dictionary["GameNo"][lInt];
        // The exit question differs in timer mode, where ExitGameScene discards the game instead
        // of saving it.
        SureT.text = (GlobalManager.isTimeChallenge) ? LanguageManager.Instance.Dictionary["GameSureTimer"][lInt] : LanguageManager.Instance.Dictionary["GameSure"][lInt];
        TimerWatch.text = LanguageManager.Instance.Dictionary["GameTimer"][lInt];
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
