/*
 * Holds the game's process-wide state in static fields and keeps it as JSON files under
 * Application.persistentDataPath. The static constructor runs once on first use, after the field
 * initializers, giving each of the five highscore tables ten empty slots and picking the language
 * from PlayerPrefs. LoadHighscoreData then replaces the tables from highscore.json or, when that
 * file is absent, from the built-in lists of GetStandardHighscore, and SaveHighscoreData writes
 * them back. Save and load both depend on the table order VeryEasy, Easy, Medium, Hard, Challenge,
 * which matches this enum's order.
 */
using System;
using System.IO;
using UnityEngine;


public static class GlobalManager
{
    #region Enum

    /// <summary>
    /// GameSettings stores the member name via ToString under the PlayerPrefs key
    /// "lastSetGameMode", so renaming a member changes what gets stored.
    /// </summary>
    public enum GameHardness
    {
        VeryEasy,
        Easy,
        Medium,
        Hard,
        Challenge
    }
    /// <summary>
    /// The static constructor turns the stored "Language" string back into this enum with
    /// Enum.Parse, which throws on a name that no longer exists, and an exception in a static
    /// constructor makes the whole class unusable.
    /// </summary>
    public enum LanguageSettings
    {
        English,
        German,
        US
    }

    #endregion

    #region Variables
    /// <summary>
    /// used for special gamemode
    /// </summary>
    public static bool isTimeChallenge = false;

    public static float timeChallengeTime = 900;
    public static LanguageSettings Language;
    /// <summary>
    /// The static constructor gives each table ten null entries; after loading from file a table
    /// holds whatever length was saved.
    /// </summary>
    public static HighscoreField[] VeryEasyHighscores;
    public static HighscoreField[] EasyHighscores;
    public static HighscoreField[] MediumHighscores;
    public static HighscoreField[] HardHighscores;
    public static HighscoreField[] ChallengeHighscore;
    public static bool IsInitialLoadingDone = false;
    /// <summary>
    /// Starts false in the static constructor.
    /// </summary>
    public static bool IsSaveGameUsed;
    /// <summary>
    /// applies the store path for saving highscore data
    /// </summary>
    public static string HIGHSCORE_PATH = Path.Combine(Application.persistentDataPath, "highscore.json");
    /// <summary>
    /// applies the store path for saving game purpose
    /// </summary>
    public static string SAVE_GAME_PATH = Path.Combine(Application.persistentDataPath, "lastGame.json");
    /// <summary>
    /// Starts as the default GameSettings: 10 tiles per axis, 5 dice, 10 lives, 11 rolls, Hard;
    /// SetGameSetting on it changes these values in place.
    /// </summary>
    public static GameSettings gameSetting = new GameSettings();
    /// <summary>
    /// sets a global singleton for sound
    /// </summary>
    public static SoundManager SoundManager;
    /// <summary>
    /// Field initializers run before the static constructor body, which then replaces this with
    /// another empty HighscoreField.
    /// </summary>
    public static HighscoreField actualGameResults = new HighscoreField();
    #endregion

    #region Methods
    #region save & load
    /// <summary>
    /// Packs the five tables into one serializable object and writes it as indented JSON, also
    /// echoing the text to the Unity log.
    /// </summary>
    public static void SaveHighscoreData()
    {
        var saveData = new SaveHighscoreData();
        // This order fixes indexes 0 to 4 that LoadHighscoreData reads back; both places must
        // change together.
        var listArray = new HighscoreField[][] { GlobalManager.VeryEasyHighscores, GlobalManager.EasyHighscores,
            GlobalManager.MediumHighscores, GlobalManager.HardHighscores, GlobalManager.ChallengeHighscore};

        saveData.SetArraysForSaving(listArray);

        var json = JsonUtility.ToJson(saveData, true);
        Debug.Log(json);
        // StreamWriter with a path creates the file or overwrites it, so every save replaces the
        // whole file; IO exceptions reach the caller.
        using (StreamWriter streamWriter = new StreamWriter(HIGHSCORE_PATH))
        {
            streamWriter.Write(json);
        }

    }
    /// <summary>
    /// Writes the given game snapshot to lastGame.json the same way, replacing any earlier save.
    /// </summary>
    public static void SaveActualGame(SaveGameData saveGame)
    {
        var json = JsonUtility.ToJson(saveGame, true);

        using (StreamWriter streamWriter = new StreamWriter(GlobalManager.SAVE_GAME_PATH))
        {
            streamWriter.Write(json);
        }
    }
    /// <summary>
    /// Reads highscore.json as text and hands each of the five arrays back to its table by index,
    /// so it expects the layout SaveHighscoreData wrote.
    /// </summary>
    public static void LoadHighscoreData()
    {
        if (File.Exists(HIGHSCORE_PATH))
        {
            string jsonInput;

            using (StreamReader streamReader = new StreamReader(HIGHSCORE_PATH))
            {
                jsonInput = streamReader.ReadToEnd();
            }
            var listArray = JsonUtility.FromJson<SaveHighscoreData>(jsonInput).GetArraysForLoading();
            GlobalManager.VeryEasyHighscores = listArray[0];
            GlobalManager.EasyHighscores = listArray[1];
            GlobalManager.MediumHighscores = listArray[2];
            GlobalManager.HardHighscores = listArray[3];
            GlobalManager.ChallengeHighscore = listArray[4];
        }
        else
        {
            // No file yet, as on a first launch: every table gets its built-in list.
            GlobalManager.LoadStandardHighscores();
        }
    }
    /// <summary>
    /// Returns null when lastGame.json does not exist, so callers must check for null before
    /// resuming.
    /// </summary>
    public static SaveGameData LoadActualGame()
    {
        if (File.Exists(SAVE_GAME_PATH))
        {
            string jsonInput;

            using (StreamReader streamReader = new StreamReader(SAVE_GAME_PATH))
            {
                jsonInput = streamReader.ReadToEnd();
            }
            return JsonUtility.FromJson<SaveGameData>(jsonInput);
        }
        else
            return null;
    }
    /// <summary>
    /// Each call builds fresh arrays, discarding any scores held in memory.
    /// </summary>
    public static void LoadStandardHighscores()
    {
        GlobalManager.VeryEasyHighscores = GetStandardHighscore(GameHardness.VeryEasy);
        GlobalManager.EasyHighscores = GetStandardHighscore(GameHardness.Easy);
        GlobalManager.MediumHighscores = GetStandardHighscore(GameHardness.Medium);
        GlobalManager.HardHighscores = GetStandardHighscore(GameHardness.Hard);
        GlobalManager.ChallengeHighscore = GetStandardHighscore(GameHardness.Challenge);
    }
    /// <summary>
    /// Runs once, before the first access to any member of this class.
    /// </summary>
    static GlobalManager()
    {
        //used to determine if there was a loadingsequence of any kind
        GlobalManager.IsInitialLoadingDone = false;
        GlobalManager.actualGameResults = new HighscoreField();
        GlobalManager.VeryEasyHighscores = new HighscoreField[10];
        GlobalManager.EasyHighscores = new HighscoreField[10];
        GlobalManager.MediumHighscores = new HighscoreField[10];
        GlobalManager.HardHighscores = new HighscoreField[10];
        GlobalManager.ChallengeHighscore = new HighscoreField[10];
        GlobalManager.IsSaveGameUsed = false;
        // Falls back to English only when the key is missing, not when its value fails to parse.
        if (PlayerPrefs.HasKey("Language"))
            GlobalManager.Language = (LanguageSettings)Enum.Parse(typeof(LanguageSettings), PlayerPrefs.GetString("Language"));
        else
            GlobalManager.Language = LanguageSettings.English;
    }
    #endregion
    #endregion
    /// <summary>
    /// Only sets the in-memory value; nothing is written to PlayerPrefs, so the next start reads
    /// whatever the "Language" key already holds.
    /// </summary>
    public static void ChangeLanguage(LanguageSettings settings)
    {
        GlobalManager.Language = settings;
    }

    /// <summary>
    /// Builds a new ten-entry list per call, ordered by score from highest down, so callers can
    /// change the result freely. Arguments are name, score, finished boards, tiles eliminated, dice
    /// rolled and highest points per game; for example the top VeryEasy entry has score 601 with 16
    /// finished boards.
    /// </summary>
    public static HighscoreField[] GetStandardHighscore(GlobalManager.GameHardness hardness)
    {
        var result = new HighscoreField[10];
        switch (hardness)
        {
            case GameHardness.VeryEasy:
                /* Tilecount 4x4, Dicecount 3, Lifecount 5, Dicerollcount 4 */
                result[0] = new HighscoreField("Mr. Math Maniac", 601, 16, 71, 104, 43);
                result[1] = new HighscoreField("Cal Q. Lator", 511, 16, 89, 107, 37);
                result[2] = new HighscoreField("Beta Tester 001", 400, 13, 55, 66, 45);
                result[3] = new HighscoreField("Beta Tester 001", 333, 11, 47, 60, 45);
                result[4] = new HighscoreField("Beta Tester 002", 280, 9, 43, 48, 38);
                result[5] = new HighscoreField("Dice Dancer", 279, 7, 43, 40, 48);
                result[6] = new HighscoreField("Lucky_77", 179, 6, 35, 35, 29);
                result[7] = new HighscoreField("Beta Tester 003", 89, 5, 23, 25, 21);
                result[8] = new HighscoreField("Beta Tester 001", 73, 2, 10, 104, 31);
                result[9] = new HighscoreField("Adam Riese", 63, 1, 7, 10, 52);
                break;
            case GameHardness.Easy:
                /* Tilecount 6x6, Dicecount 4, Lifecount 4, Dicerollcount 6 */
                result[0] = new HighscoreField("Mr. Math Maniac", 711, 13, 69, 70, 177);
                result[1] = new HighscoreField("Big BraInZzZ", 689, 13, 89, 70, 159);
                result[2] = new HighscoreField("Beta Tester 004", 659, 13, 81, 70, 151);
                result[3] = new HighscoreField("Beta Tester 004", 651, 15, 87, 90, 78);
                result[4] = new HighscoreField("Beta Tester 005", 603, 14, 93, 78, 89);
                result[5] = new HighscoreField("Beta Tester 001", 601, 7, 43, 40, 145);
                result[6] = new HighscoreField("Cal Q Lator", 461, 6, 35, 35, 111);
                result[7] = new HighscoreField("Beta Tester 003", 341, 2, 18, 15, 175);
                result[8] = new HighscoreField("Dice Dancer", 246, 2, 17, 15, 137);
                result[9] = new HighscoreField("Cal Q. Lator", 104, 0, 7, 5, 104);
                break;
            case GameHardness.Medium:
                /* Tilecount 8x8, Dicecount 4, Lifecount 8, Dicerollcount 8 */
                result[0] = new HighscoreField("Mr. Math Maniac", 811, 7, 67, 40, 135);
                result[1] = new HighscoreField("Cal Q. Lator", 693, 5, 51, 30, 149);
                result[2] = new HighscoreField("Number Cruncher", 400, 4, 43, 25, 93);
                result[3] = new HighscoreField("Dice Dancer", 367, 3, 29, 20, 78);
                result[4] = new HighscoreField("Lucky_77", 306, 2, 24, 15, 163);
                result[5] = new HighscoreField("Dice Dancer", 295, 3, 33, 20, 140);
                result[6] = new HighscoreField("Cal Q. Lator", 280, 2, 27, 15, 113);
                result[7] = new HighscoreField("Mr. Math Maniac", 261, 2, 23, 15, 101);
                result[8] = new HighscoreField("Adam Riese", 253, 2, 21, 15, 99);
                result[9] = new HighscoreField("Eva Zwerg", 201, 1, 15, 10, 127);
                break;
            case GameHardness.Hard:
                /* Tilecount 10x10, Dicecount 5, Lifecount 10, Dicerollcount 11 */
                result[0] = new HighscoreField("Dice Dancer", 1992, 3, 47, 20, 609);
                result[1] = new HighscoreField("Cal Q Lator", 1473, 4, 57, 25, 398);
                result[2] = new HighscoreField("Cal Q Lator", 1439, 4, 51, 25, 561);
                result[3] = new HighscoreField("Cal Q Lator", 1136, 3, 46, 19, 488);
                result[4] = new HighscoreField("Dice Dancer", 911, 3, 34, 20, 341);
                result[5] = new HighscoreField("Dice Dancer", 897, 3, 40, 20, 299);
                result[6] = new HighscoreField("Beta Tester 003", 853, 3, 38, 20, 271);
                result[7] = new HighscoreField("Beta Tester 004", 845, 1, 23, 10, 513);
                result[8] = new HighscoreField("Beta Tester 004", 658, 1, 21, 10, 409);
                result[9] = new HighscoreField("Number Cruncher", 607, 1, 25, 10, 307);
                break;
            case GameHardness.Challenge:
                /* Tilecount 10x10, Dicecount 5, Lifecount 5, Dicerollcount 10 */
                result[0] = new HighscoreField("Dice Dancer", 1992, 4, 56, 25, 609);
                result[1] = new HighscoreField("Dice Dancer", 1344, 4, 44, 25, 398);
                result[2] = new HighscoreField("Mr Maniac", 755, 2, 31, 15, 478);
                result[3] = new HighscoreField("Mr Maniac", 638, 2, 34, 15, 281);
                result[4] = new HighscoreField("Mr Maniac", 637, 1, 23, 10, 341);
                result[5] = new HighscoreField("Cal Q Lator", 582, 1, 20, 10, 299);
                result[6] = new HighscoreField("Cal Q Lator", 566, 1, 21, 10, 377);
                result[7] = new HighscoreField("Cal Q Lator", 417, 1, 23, 10, 271);
                result[8] = new HighscoreField("Still Crazy man", 379, 0, 12, 5, 379);
                result[9] = new HighscoreField("WTF This is crazy", 338, 0, 11, 5, 338);
                break;
            // A value outside the five members, such as an int cast to the enum, leaves all ten
            // entries null.
            default:
                break;
        }
        return result;
    }
}
