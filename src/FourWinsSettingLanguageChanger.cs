/*
 * Fills the game settings screen's seventeen labels with localized text. Each label gets the
 * string stored under its own key in LanguageManager. The lookup happens once, in Start, so a
 * language change made after that does not reach these labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class FourWinsSettingLanguageChanger : MonoBehaviour
{
    /// <summary>
    /// Every Text field must be assigned in the inspector. An unassigned one makes Start throw at
    /// its line, and the labels after it keep their scene text.
    /// </summary>
    public Text Player1;
    public Text Player2;
    public Text PlayerColor;
    public Text Player2AI;
    public Text GameMode;
    public Text GameModeOnePerRound;
    public Text GameModeDiceLeft;
    public Text FieldWidth;
    public Text FieldHeight;
    public Text MaxNumber;
    public Text MinNumber;
    public Text AIDifficulty;
    public Text AIVeryEasy;
    public Text AIEasy;
    public Text AIMedium;
    public Text AIHard;
    public Text AIChallenge;

    void Start()
    {
        // Each lookup goes through LanguageManager.Instance, so that instance has to be available
        // by the time this Start runs.
        Player1.text = LanguageManager.Instance.GetItemFromDictionary("FourGamePlayer1");
        Player2.text = LanguageManager.Instance.GetItemFromDictionary("FourGamePlayer2");
        PlayerColor.text = LanguageManager.Instance.GetItemFromDictionary("FourGamePlayerColor");
        Player2AI.text = LanguageManager.Instance.GetItemFromDictionary("FourGamePlayer2AI");
        GameMode.text = LanguageManager.Instance.GetItemFromDictionary("FourGameGameMode");
        GameModeOnePerRound.text = LanguageManager.Instance.GetItemFromDictionary("FourGameGameModeOnePerRound");
        GameModeDiceLeft.text = LanguageManager.Instance.GetItemFromDictionary("FourGameGameModeDiceLeft");
        FieldWidth.text = LanguageManager.Instance.GetItemFromDictionary("FourGameFieldWidth");
        FieldHeight.text = LanguageManager.Instance.GetItemFromDictionary("FourGameFieldHeight");
        MaxNumber.text = LanguageManager.Instance.GetItemFromDictionary("FourGameMaxNumber");
        MinNumber.text = LanguageManager.Instance.GetItemFromDictionary("FourGameMinNumber");
        AIDifficulty.text = LanguageManager.Instance.GetItemFromDictionary("FourGameAIDifficulty");
        AIVeryEasy.text = LanguageManager.Instance.GetItemFromDictionary("FourGameAIVeryEasy");
        AIEasy.text = LanguageManager.Instance.GetItemFromDictionary("FourGameAIEasy");
        AIMedium.text = LanguageManager.Instance.GetItemFromDictionary("FourGameAIMedium");
        AIHard.text = LanguageManager.Instance.GetItemFromDictionary("FourGameAIHard");
        AIChallenge.text = LanguageManager.Instance.GetItemFromDictionary("FourGameAIChallenge");
    }

    void Update()
    {
        
    }
}
