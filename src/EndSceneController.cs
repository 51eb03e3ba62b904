/*
 * Shows the finished game's statistics on the end screen. When the score beats an entry in the
 * highscore table for the current difficulty, it lets the player enter a name and inserts the
 * result into that table. Start copies GlobalManager.actualGameResults into endStats and decides
 * isHighscoreReached once. Both navigation buttons then write the entry, if reached, before
 * loading the next scene. GetHighscoreFields picks the table from
 * GlobalManager.gameSetting.GameHardness and is used by both the check and the insertion.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EndSceneController : MonoBehaviour
{
    public Text scoreDigits;
    public Text boardDigits;
    public Text tileDigits;
    public Text diceDigits;
    public Text h_pointsDigits;
    public GameObject InputField;
    public GameObject highscoreSprites;

    private bool isHighscoreReached;

    private HighscoreField endStats;

    // Start is called before the first frame update
    void Start()
    {
        endStats = GlobalManager.actualGameResults;
        Debug.Log($"End-Stats: Name: {endStats.Name} - Score: {endStats.Score} - Tiles: {endStats.TilesEliminated} - Boards:{endStats.FinishedBoards} - Dice: {endStats.DiceRolled} - HighestScores: {endStats.HighestPointsPerGame}");

        scoreDigits.text = endStats.Score.ToString();
        boardDigits.text = endStats.FinishedBoards.ToString();
        tileDigits.text = endStats.TilesEliminated.ToString();
        diceDigits.text = endStats.DiceRolled.ToString();
        h_pointsDigits.text = endStats.HighestPointsPerGame.ToString();
        isHighscoreReached = IsHighscore();

        highscoreSprites.SetActive(isHighscoreReached);
    }

    bool IsHighscore()
    {
        foreach (var field in GetHighscoreFields())
        {
            // The comparison is strict, so a score equal to an entry does not qualify. The sound
            // plays once, on the first lower entry found.
            if (endStats.Score > field.Score)
            {
                GlobalManager.SoundManager.PlayHighscoreReached();
                return true;
            }
        }

        return false;
    }

    public void BackToMainMenu()
    {
        if (isHighscoreReached)
            WriteToHighscore();

        // Clears the time challenge flag only on the way back to the menu; PlayAgain leaves it
        // unchanged.
        if (GlobalManager.isTimeChallenge)
            GlobalManager.isTimeChallenge = false;

        SceneManager.LoadScene("MainMenu");
    }

    public void PlayAgain()
    {
        if (isHighscoreReached)
            WriteToHighscore();

        SceneManager.LoadScene("GameScene");
    }

    void WriteToHighscore()
    {
        HighscoreField[] highscores = GetHighscoreFields();

        int zaehler = 0;
        // Counts the entries the new score beats; with the table sorted highest first, these are
        // its last zaehler entries.
        for (int i = 0; i < highscores.Length; i++)
        {
            if (endStats.Score > highscores[i].Score)
            {
                zaehler++;
            }
        }

        int zweiterZaehler = 0;
        // Shifts the beaten entries one slot toward the end, dropping the last, to free the slot
        // where the new entry belongs. Example: scores 100,80,60,40,20 and a new score of 70 give
        // zaehler 3. Two moves give 100,80,60,60,40, and the entry is written at index 2, yielding
        // 100,80,70,60,40.
        while (zaehler > 1)
        {
            highscores[highscores.Length - 1 - zweiterZaehler] = highscores[highscores.Length - 2 - zweiterZaehler];
            zaehler--;
            zweiterZaehler++;
        }

        // The name is the input field's text at the moment the button is pressed.
        highscores[highscores.Length - 1 - zweiterZaehler] = new HighscoreField(InputField.GetComponent<InputField>().text, endStats.Score, endStats.FinishedBoards, endStats.TilesEliminated, endStats.DiceRolled, endStats.HighestPointsPerGame);
        GlobalManager.SaveHighscoreData();
    }

    private HighscoreField[] GetHighscoreFields()
    {
        Debug.Log(GlobalManager.gameSetting.GameHardness);
        switch (GlobalManager.gameSetting.GameHardness)
        {
            case GlobalManager.GameHardness.VeryEasy:
                return GlobalManager.VeryEasyHighscores;
            case GlobalManager.GameHardness.Easy:
                return GlobalManager.EasyHighscores;
            case GlobalManager.GameHardness.Medium:
                return GlobalManager.MediumHighscores;
            case GlobalManager.GameHardness.Hard:
                return GlobalManager.HardHighscores;
            case GlobalManager.GameHardness.Challenge:
                return GlobalManager.ChallengeHighscore;
            default:
                return null;
        }
    }
}
