/*
 * Serves every piece of localized text the game shows: UI labels, option descriptions, numbered
 * tutorial lines and random lines for the computer opponent. Each text is a two-element string
 * array with English at index 0 and German at index 1. GetLanguageIdentifier turns the current
 * GlobalManager.Language into that index, and every getter uses it to pick a column. All tables
 * are filled once, in the constructor, and after that they are only read. The shared instance is
 * built by the static constructor the first time the class is touched, so callers can use Instance
 * without any setup call.
 */
using System.Collections.Generic;

public class LanguageManager
{
    /// <summary>
    /// Shared instance that the static constructor assigns. It is a plain public field, so other
    /// code could replace it or set it to null.
    /// </summary>
    public static LanguageManager Instance;
    /// <summary>
    /// UI text keyed by string id, for example "MenuPlayButton" maps to {"Play", "Spielen"}. Every
    /// array must hold both languages, because lookups index it with 0 or 1 without checking its
    /// length.
    /// </summary>
    private Dictionary<string, string[]> _langDictionary;
    /// <summary>
    /// Tutorial lines keyed by step number. The keys run from 0 to 44 with no gaps, and each value
    /// uses the same [English, German] layout.
    /// </summary>
    private Dictionary<int, string[]> _tutDict;
    /// <summary>
    /// Lines the computer opponent can show while it takes its turn. Each element is an [English,
    /// German] pair, and GetRandomAISlogan picks one element at random.
    /// </summary>
    private List<string[]> _AIThinkSlogans;
    private List<string[]> _AIHelloSlogans;

    /// <summary>
    /// Hands out the live dictionary object itself, not a copy. Anything a caller adds or removes
    /// through it changes what GetItemFromDictionary returns for every user of this instance.
    /// </summary>
    public Dictionary<string, string[]> Dictionary { get => _langDictionary; }

    /// <summary>
    /// Runs once, when the type is first used, and before any static member is read. Code that
    /// starts with LanguageManager.Instance therefore always finds the tables already filled. If
    /// the constructor throws here, for example because of a duplicate key in InitDict, the runtime
    /// raises TypeInitializationException and the type stays unusable for the rest of the run.
    /// </summary>
    static LanguageManager()
    {
        if (Instance == null)
            Instance = new LanguageManager();
    }

    /// <summary>
    /// Looks up the pair for the key, then takes the column for the current language. For example,
    /// "GameYes" returns "Yes" when the language is English and "Ja" when it is German. An unknown
    /// key throws KeyNotFoundException instead of returning null, so every key a caller passes must
    /// appear in InitDict. The language is read again on every call, so a language change shows up
    /// on the next lookup without rebuilding anything.
    /// </summary>
    public string GetItemFromDictionary(string key)
    {
        return _langDictionary[key][GetLanguageIdentifier()];
    }
    /// <summary>
    /// The collections must be created before InitDict and InitSlogans run, because both methods
    /// only call Add on them. Moving these calls after the Init calls would throw
    /// NullReferenceException. Each instance built through this public constructor fills its own
    /// separate set of tables.
    /// </summary>
    public LanguageManager()
    {
        _langDictionary = new Dictionary<string, string[]>();
        _tutDict = new Dictionary<int, string[]>();
        _AIThinkSlogans = new List<string[]>();
        _AIHelloSlogans = new List<string[]>();
        InitDict();
        InitSlogans();
    }
    /// <summary>
    /// Adds 31 [English, German] pairs to the think list. The list order only matters for where
    /// each line sits; GetRandomAISlogan draws from the whole list.
    /// </summary>
    private void InitSlogans()
    {
        // Index 0 of this first pair is the English line and index 1 is the German one. Every
        // later entry must keep that order, or the wrong language shows up.
        _AIThinkSlogans.Add(new string[] { "Let me see what I got here", "Dann schauen wir doch mal" });
        _AIThinkSlogans.Add(new string[] { "I need to calculate a little...", "Lass mich mal kurz rechnen..." } );
        _AIThinkSlogans.Add(new string[] { "So it's my turn now, right?", "Bin ich wieder am Zug?" });
        _AIThinkSlogans.Add(new string[] { "Do I add or multiply first?", "Addieren oder Subtrahieren... das ist hier die Frage" });
        _AIThinkSlogans.Add(new string[] { "Is it my turn already?", "Schon wieder ich?" });
        _AIThinkSlogans.Add(new string[] { "Where is the number I have seen..", "Wo habe ich die Zahl nochmal gesehen.." });
        _AIThinkSlogans.Add(new string[] { "A lot of numbers, a lot of possibilities", "So viele Zahlen... so viele Möglichkeiten" });
        _AIThinkSlogans.Add(new string[] { "This is a mathmartial tricky game", "Ein mathematisches Spiel der Superlative" } );
        _AIThinkSlogans.Add(new string[] { "Never got taught that in school", "Das haben sie mir in der Schule nicht gezeigt" });
        _AIThinkSlogans.Add(new string[] { "Ready when you are, my friend", "Bereit, wenn du es bist" });
        _AIThinkSlogans.Add(new string[] { "May I try this number here", "Dürfte ich das machen?" });
        _AIThinkSlogans.Add(new string[] { "I need to get an overview", "Ich verschaffe mir erstmal einen Überblick" });
        _AIThinkSlogans.Add(new string[] { "I'm glad that math is my favourite", "Ich liebe ja Mathe, weißt du" });
        _AIThinkSlogans.Add(new string[] { "Without mathematics this'll be some easier", "Ohne Zahlen wäre das Spiel irgendwie einfacher" });
        _AIThinkSlogans.Add(new string[] { "You are really trying to beat me ?!", "Du schlägst dich wacker" });
        _AIThinkSlogans.Add(new string[] { "I'm taught to beat you ... anyways", "Ich wurde erschaffen, dich zu schlagen" });
        _AIThinkSlogans.Add(new string[] { "When I multiply this... and add that... yeah, should work", "Also... plus dies... minus das... Könnte gehen" });
        _AIThinkSlogans.Add(new string[] { "Math is like cooking. You better do it the right way", "Mathe ist wie Kochen. Machs richtig oder gar nicht" });
        _AIThinkSlogans.Add(new string[] { "I got no friends so I am playing here", "Zwei ohne Freunde, die sich hier treffen" });
        _AIThinkSlogans.Add(new string[] { "Pure mathematics, in its way, the poetry of logical ideas", "Mathematik, die Poesie der Logik" });
        _AIThinkSlogans.Add(new string[] { "Without mathematics, there's nothing you can do", "Ohne Mathematik gäbe es nichts, das wir tun könnten" });
        _AIThinkSlogans.Add(new string[] { "Even nature is written in mathematical language", "Auch in der Natur finden wir die Mathematik uns umgeben" });
        _AIThinkSlogans.Add(new string[] { "Mathematics is my favourite language", "Mathe ist meine Lieblingssprache" });
        _AIThinkSlogans.Add(new string[] { "Calculate in right order, it'll work", "In der richtigen Reihenfolge, kommt man ans Ergebnis" });
        _AIThinkSlogans.Add(new string[] { "Wherever a number is, is beauty right ahead", "Wo immer eine Zahl zu finden, wird es Schönheit geben" });
        _AIThinkSlogans.Add(new string[] { "Mathematics is pure love", "Mathematik ist eine einzig wahre Liebe" });
        _AIThinkSlogans.Add(new string[] { "A simple calculation got complicated enough", "Einfache Rechnung können komplizierter nicht sein" });
        _AIThinkSlogans.Add(new string[] { "5 out of 4 people have problems with fractions", "7 von 3 Computern haben Probleme mit Mathematik" });
        _AIThinkSlogans.Add(new string[] { "Mathematics is poetry for logical persons", "Mathe und Deutsch sind meine 3 gutesten Fächer gewesen" });
        _AIThinkSlogans.Add(new string[] { "Where could I find more love than in mathematics?", "Gäbe es doch nur eine Matheolympiade..." });
        _AIThinkSlogans.Add(new string[] { "Never thought you could use math in a funny way tho?", "Hättest wohl niemals gedacht, dass Mathe Spaß ist, was?" });
    }
    /// <summary>
    /// Fills the greeting list with six pairs in the same [English, German] layout as the other
    /// tables.
    /// </summary>
    private void InitAIHelloSlogans()
    {
        _AIHelloSlogans.Add(new string[] { "Oh Hello there!", "Schön dich zu sehen" });
        _AIHelloSlogans.Add(new string[] { "Maniacs ahoi!", "Ich grüße dich" });
        _AIHelloSlogans.Add(new string[] { "Good to see you", "Willkommen" });
        _AIHelloSlogans.Add(new string[] { "Welcome, my friend", "Hallo :)" });
        _AIHelloSlogans.Add(new string[] { "Welcome back", "Willkommen zurück" });
        _AIHelloSlogans.Add(new string[] { "Mathmartial greetings", "Mathematische Grüße" });
    }

    /// <summary>
    /// Maps the language setting to the column index that every text array uses. English gives 0
    /// and German gives 1.
    /// </summary>
    public int GetLanguageIdentifier()
    {
        switch (GlobalManager.Language)
        {
            case GlobalManager.LanguageSettings.English:
            // Any value that has no case of its own, including an unset or unrecognized setting,
            // falls through to English. This keeps the returned index at 0 or 1, so the array
            // lookups stay in bounds.
            default://if nothing is loaded, english will be default
                return 0;

            // German is the only setting that selects column 1. A new language would need its own
            // case here and a third element in every array in all the tables.
            case GlobalManager.LanguageSettings.German:
                return 1;
        }
    }


    public string GetTutorialTextByStep(int step)
    {
        return _tutDict[step][GetLanguageIdentifier()];
    }

    /// <summary>
    /// Fills both the UI text table and the tutorial table. Dictionary.Add throws ArgumentException
    /// if a key is already present, so every key below must be unique. A repeated key would make
    /// the constructor throw, and through the static constructor it would make the whole class
    /// unusable.
    /// </summary>
    private void InitDict()
    {
        // Display names for the five difficulty levels. The order of these entries does not
        // matter, because lookup is by key.
        _langDictionary.Add("GameModeVeryEasy", new System.String[] {"Very Easy", "Sehr Einfach" });
        _langDictionary.Add("GameModeEasy", new System.String[] {"Easy", "Einfach"});
        _langDictionary.Add("GameModeMedium", new System.String[] {"Medium", "Mittel"});
        _langDictionary.Add("GameModeHard", new System.String[] {"Hard", "Schwer"});
        _langDictionary.Add("GameModeChallenge", new System.String[] {"Challenge", "Herausforderung"});

        // Main menu button captions. The English and German texts can be the same, as with
        // "Highscore".
        _langDictionary.Add("MenuPlayButton", new System.String[] {"Play", "Spielen"});
        _langDictionary.Add("MenuTutorialButton", new System.String[] {"Tutorial", "Anleitung" });
        _langDictionary.Add("MenuHighscoreButton", new System.String[] {"Highscore", "Highscore" });
        _langDictionary.Add("MenuOptionButton", new System.String[] {"Options", "Optionen" });
        _langDictionary.Add("MenuAboutButton", new System.String[] {"About", "Mitwirkende" });
        _langDictionary.Add("MenuResumeButton", new System.String[] {"Resume", "Fortsetzen" });
        _langDictionary.Add("MenuExitButton", new System.String[] {"Exit", "Beenden" });
        _langDictionary.Add("MenuTimeChallengeButton", new System.String[] {"Time Challenge", "Zeitspiel" });
        _langDictionary.Add("MenuFourWinsButton", new System.String[] {"'4-wins' mode", "4-Gewinnt" });

        // Column headers and labels for the highscore table. The keys start with "HS".
        _langDictionary.Add("HSPlace", new System.String[] {"Place", "Platzierung" });
        _langDictionary.Add("HSName", new System.String[] {"Name", "Name" });
        _langDictionary.Add("HSScore", new System.String[] {"Score", "Punkte" });
        _langDictionary.Add("HSTotalBoardsCleared", new System.String[] {"Total boards cleared", "Anzahl geräumter Felder" });
        _langDictionary.Add("HSTotalTilesCleared", new System.String[] {"Total tiles cleared", "Anzahl geräumter Zahlen" });
        _langDictionary.Add("HSTotalDiceRolled", new System.String[] {"Total dice rolled", "Anzahl Würfel- Würfe" });
        _langDictionary.Add("HSHighestSingle", new System.String[] { "Highest score on a board", "Höchste Punkte auf einem Feld" });

        // Caption for the button that clears the stored highscores.
        _langDictionary.Add("HSResetButton", new System.String[] {"Reset Highscore", "Punkte zurücksetzen" });

        // Texts for the end-of-game screen. Several of them end with a colon so that a number can
        // be shown after them.
        _langDictionary.Add("GameEndTitle", new System.String[] {"Game has ended", "Das Spiel ist vorbei" });
        _langDictionary.Add("GameEndScore", new System.String[] {"Score:", "Punkte:" });
        _langDictionary.Add("GameEndMostPoints", new System.String[] { "Most points in one round:", "Höchste Punkte auf einem Feld:" });
        _langDictionary.Add("GameEndDiceRolled", new System.String[] {"Dice rolled:", "Gewürfelt:" });
        _langDictionary.Add("GameEndTotalTilesCleared", new System.String[] { "Total tiles cleared:", "Zahlen geräumt:" });
        _langDictionary.Add("GameEndTotalBoardsCleared", new System.String[] { "Total boards cleared:", "Felder geräumt:" });
        _langDictionary.Add("GameEndAgainButton", new System.String[] {"Play again","Nochmal" });
        _langDictionary.Add("GameEndMenuButton", new System.String[] {"Menu", "Menü" });
        _langDictionary.Add("GameEndNewHighscoreText", new System.String[] {"New Highscore!!", "Neuer Rekord!!!" });
        _langDictionary.Add("GameEndEnterName", new System.String[] {"Enter your name","Namen eingeben" });

        // Labels shown during a game, plus the captions for the confirm dialog. "GameNo" maps to
        // "Cancel" and "Abbrechen", not to a plain "No".
        _langDictionary.Add("GameScore", new System.String[] {"Score", "Punkte" });
        _langDictionary.Add("GameLife", new System.String[] {"Lifes:", "Leben:" });
        _langDictionary.Add("GameDiceRolls", new System.String[] {"Rerolls left:", "Neu würfeln:" });
        _langDictionary.Add("GameApply", new System.String[] { "Apply", "Nutzen" });
        _langDictionary.Add("GameReset", new System.String[] { "Reset", "Zurücksetzen" });
        _langDictionary.Add("GameYes", new System.String[] {"Yes", "Ja"});
        _langDictionary.Add("GameNo", new System.String[] {"Cancel", "Abbrechen" });
        _langDictionary.Add("GameTimer", new System.String[] {"Time remaining:", "Zeit verbleibend:" });

        // System.Environment.NewLine splits each language's message into three lines. Its value
        // depends on the platform: "\r\n" on Windows and "\n" elsewhere. The text field that shows
        // it must allow multiple lines.
        _langDictionary.Add("GameSure", new System.String[] {"Are you sure to quit the game?" + System.Environment.NewLine +
                                                             "Your current game will be saved." + System.Environment.NewLine +
                                                             "You can continue later from MainMenu", "Möchtest du das Spiel beenden?" +System.Environment.NewLine +
                                                             "Dein Spielstand wird gespeichert." + System.Environment.NewLine +
                                                              "Dieses kannst du vom Hauptmenü jederzeit fortsetzen"});

        // Quit confirmation for timed games. Its wording differs from "GameSure" because these
        // games are not saved. Callers choose between the two keys themselves.
        _langDictionary.Add("GameSureTimer", new System.String[] {"Are you sure to quit the game?" + System.Environment.NewLine +
                                                             "Your current game will NOT be saved" + System.Environment.NewLine +
                                                             "The actual run will be canceled?", "Möchtest du das Spiel beenden?" + System.Environment.NewLine +
                                                             "Zeitspiele werden NICHT gespeichert" + System.Environment.NewLine +
                                                             "Das aktuelle Spiel wird abgebrochen?"});

        // Labels for the options screen.
        _langDictionary.Add("OptTitle", new System.String[] {"Options", "Einstellungen" });
        _langDictionary.Add("OptGameMode", new System.String[] {"Choose Game Mode:", "Schwierigkeit auswählen:"});
        _langDictionary.Add("OptTileCount", new System.String[] {"Tile count:", "Anzahl Felder:" });
        _langDictionary.Add("OptDiceCount", new System.String[] {"Dice count:", "Anzahl Würfel:" });
        _langDictionary.Add("OptLifeCount", new System.String[] {"Life count:", "Anzahl Leben:" });
        _langDictionary.Add("OptDiceRolls", new System.String[] {"Dice rolls:", "Würfeln:" });
        _langDictionary.Add("OptGraphicSettings", new System.String[] { "Not recommended for Tutorial", "Für Tutorial ungeeignet" });
        _langDictionary.Add("OptTimerTitle", new System.String[] { "Time in Timer-Challenge:", "Zeit für Zeitspiele:" });
        // Long descriptions for each difficulty level. Each sits under a key that starts with
        // "Opt", so the mode name on its own (as in "GameModeVeryEasy") is a different key.
        _langDictionary.Add("OptVeryEasy", new System.String[] {"A very easy way to learn basic concepts of this game." + System.Environment.NewLine +
                                                                "This game mode is almost endless except for dice won't roll to what you really need",
                                                                "Ein sehr einfacher Weg, das Spiel in seinen Grundzügen zu lernen." + System.Environment.NewLine +
                                                                "Wenn die Würfel dir das Glück nicht versagen, läuft es quasi endlos"});
        // The two NewLine values in a row leave one blank line between the two sentences in both
        // languages.
        _langDictionary.Add("OptEasy", new System.String[] {"Good for beginners but with a little more complexity." + System.Environment.NewLine +
                                                            System.Environment.NewLine + "Some bigger numbers which make you think more before wiping off",
                                                            "Für Anfänger geeignet, jedoch schon etwas anspruchsvoller." + System.Environment.NewLine +
                                                            System.Environment.NewLine + "Es hat etwas größere Zahlen, sodass etwas mehr Geschick gefragt ist."});
        _langDictionary.Add("OptMedium", new System.String[] {"A good balance between craziness and ambition." + System.Environment.NewLine +
                                                              "Bigger numbers might make it hard to get a board solved properly sometimes.",
                                                              "Ein guter Kompromiss zwischen Ehrgeiz und Wahnsinn." + System.Environment.NewLine +
                                                              "Noch größere Zahlen, die es unter Umständen schon schwierig machen, das Feld zu schaffen." });
        // The German text here has three lines while the English one has two. The two languages of
        // one entry do not need to match in line count.
        _langDictionary.Add("OptHard", new System.String[] {"Very tough game mode." + System.Environment.NewLine +
                                                            "Get as many boards solved in one run to show us that you are Mr. Math Maniac - Junior",
                                                            "Richtig anspruchsoller Modus." + System.Environment.NewLine +
                                                            "Schaffe so viele Felder zu räumen, um uns allen zu zeigen, dass du Mr. Maniac werden kannst..." + System.Environment.NewLine + 
                                                            "Zumindest Mr. Maniac Junior."});
        // Four lines per language, each joined by NewLine. The display area must be tall enough
        // for the longest entry in this group.
        _langDictionary.Add("OptChallenge", new System.String[] {"Want to be much more crazy than Mr. Maniac?" + System.Environment.NewLine +
                                                                 "Go to Challenge Mode." + System.Environment.NewLine +
                                                                 "This mode doesn't excuse mistakes a lot." + System.Environment.NewLine +
                                                                 "It's just pure MADNESS!!!",
                                                                 "Du hast kein Leben und willst mehr?" + System.Environment.NewLine +
                                                                 "Beweise, dass du der einzig wahre Nerd bist" + System.Environment.NewLine + 
                                                                 "Dieser Spielmodus verzeiht nichts." + System.Environment.NewLine +
                                                                 "Große Punktzahlen hier wären einfach WAHNSINN!"});

        // Texts for the four-in-a-row mode. The keys mix the prefixes "FourWins" and "FourGame",
        // and callers must use each key exactly as written here.
        _langDictionary.Add("FourWinsEndTurn", new System.String[] { "End your Turn", "Zug beenden" });
        // The trailing spaces are part of the text, so whatever the caller appends starts a little
        // to the right of the colon.
        _langDictionary.Add("FourWinsEndTurnText", new System.String[] { "It's your turn:  ", "Du bist dran:   " });
        _langDictionary.Add("FourGamePlayer1", new System.String[] { "Player 1:", "Spieler 1:" });
        _langDictionary.Add("FourGamePlayer2", new System.String[] { "Player 2:", "Spieler 2:" });
        _langDictionary.Add("FourGamePlayerColor", new System.String[] { "Player Color:", "Spielerfarbe:" });
        _langDictionary.Add("FourGamePlayer2AI", new System.String[] { "Player 2 is Computer", "Spieler 2 ist Computer" });
        _langDictionary.Add("FourGameGameMode", new System.String[] { "Game Mode:", "Spielmodus:" });
        _langDictionary.Add("FourGameGameModeOnePerRound", new System.String[] { "Wipe only 1 Number per round", "Eine Zahl pro Runde wegwischen" });
        _langDictionary.Add("FourGameGameModeDiceLeft", new System.String[] { "Wipe as long as dice are left", "Wischen solange Würfel übrig sind" });
        _langDictionary.Add("FourGameFieldWidth", new System.String[] { "Field Width:", "Spielfeldbreite:" });
        _langDictionary.Add("FourGameFieldHeight", new System.String[] { "Field Height:", "Spielfeldhöhe:" });
        _langDictionary.Add("FourGameMaxNumber", new System.String[] { "Max. Number:", "Höchste Zahl:" });
        _langDictionary.Add("FourGameMinNumber", new System.String[] { "Min. Number:", "Niedrigste Zahl:" });
        // The AI difficulty labels have their own keys, separate from the "GameMode" ones.
        // Changing the English text of one set does not change the other.
        _langDictionary.Add("FourGameAIDifficulty", new System.String[] { "AI Difficulty:", "KI Intelligenz:" });
        _langDictionary.Add("FourGameAIVeryEasy", new System.String[] { "Very Easy", "sehr schwach" });
        _langDictionary.Add("FourGameAIEasy", new System.String[] { "Easy", "schwächer" });
        _langDictionary.Add("FourGameAIMedium", new System.String[] { "Medium", "passabel" });
        _langDictionary.Add("FourGameAIHard", new System.String[] { "Hard", "echt gut" });
        _langDictionary.Add("FourGameAIChallenge", new System.String[] { "Maniac!", "Zerstörend!" });


        // Label placed before each player's win count.
        _langDictionary.Add("FourWinsWins", new System.String[] { "Wins:", "Siege:" });

        // Cancel confirmation for a four-in-a-row game. It has two lines per language, joined by
        // NewLine.
        _langDictionary.Add("FourGameSure", new System.String[] { "Do you want to cancel your current game?" + System.Environment.NewLine + "This won't be saved!",
                                    "Möchtest du das Spiel wirklick abbrechen?" + System.Environment.NewLine + "Es wird nicht gespeichert!"});
        _langDictionary.Add("FourWinsOptStartButton", new System.String[] { "Start Game", "Spiel starten" });

        // These two tutorial button captions live in the string-keyed UI table. They are read with
        // GetItemFromDictionary, not with GetTutorialTextByStep.
        _langDictionary.Add("TutClickToContinue", new System.String[] { "Click to continue", "Klicken für weiter" });
        _langDictionary.Add("TutContinueWithTask", new System.String[] { "Continue with task done", "Aufgabe abschließen für weiter" });

        // Tutorial steps are keyed by number, starting at 0. GetTutorialTextByStep expects each
        // step from 0 to 44 to be present.
        _tutDict.Add(0, new System.String[] { "Hello there, I am Professor Cal Q. Lator!", "Oh Hallo! Ich bin Prof. Cal Q. Lator." });
        _tutDict.Add(1, new System.String[] { "I am here to teach you, how you may become a real MathManiac !!", "Ich werde dir zeigen, wie man zu einem echten MathManiac wird" });
        _tutDict.Add(2, new System.String[] { "The goal is simple: Clear a whole row or column of this board...",
                                              "Das Ziel des Spiels ist simpel: Es muss eine ganze Reihe oder Spalte dieses Spielbretts entfernt werden..." });
        // The double NewLine puts a blank line before the closing remark in both languages.
        _tutDict.Add(3, new System.String[] { "... by using some dice and the ultimate power of MATH  " + System.Environment.NewLine +
                                              System.Environment.NewLine + "This is sweet, isn't it ?!",
                                              "... indem wir lediglich ein paar Würfel und unsere Mathematik-Kenntnisse nutzen " + System.Environment.NewLine +
                                              System.Environment.NewLine + "Geniale Idee, oder?!" });
        _tutDict.Add(4, new System.String[] { "You easily calculate numbers by using these simple math instructions on the right.",
                                              "Berechnungen werden einfach über diese Berechnungs-Schaltflächen hier rechts durchgeführt." });
        _tutDict.Add(5, new System.String[] { "You can: Add (+), Subtract (-), Multiply (x) or Divide (%)",
                                              "Du kannst also Addieren (+), Subtrahieren (-), Multiplizieren (x) oder sogar Dividieren (%)" });
        _tutDict.Add(6, new System.String[] { "To start the game, you need to roll the dice first." + System.Environment.NewLine +
                                              System.Environment.NewLine + "Click onto the 'roll the dice' button.",
                                              "Aber bevor wir loslegen können, müssen wir das Spiel erst einmal starten." + System.Environment.NewLine +
                                              System.Environment.NewLine + "Klicke dazu auf den 'Würfeln'-Knopf" });
        // Steps 7 to 12 walk through one example, and each step builds on the last. Step 8 says
        // that 3 × 3 + 1 = 10 clears the 10. Step 9 covers the multiply part, and step 11 adds the
        // 1 to get from 9 to 10. Changing one of these numbers means changing the steps that refer
        // to it.
        _tutDict.Add(7, new System.String[] { "Well... I guess the 10 seems nice to be eliminated first.", "Lass uns erstmal mit etwas einfachem beginnen. Der 10 zum Beispiel" });
        _tutDict.Add(8, new System.String[] { "The way to do so is to multiply 3 by 3 and then just add 1 to it.",
                                              "Um auf unsere Zahl zu kommen, könnten wir 3 mit 3 multiplizieren und dann noch 1 hinzu addieren." });
        _tutDict.Add(9, new System.String[] { "So click on one of the dice showing a 3. Then click on the MULTIPLY-instruction and then onto the second die showing a 3.",
                                              "Also klicke erstmal auf einen Würfel mit einer 3. Dann auf das MULTIPLIZIEREN, dann auf den zweiten Würfel mit einer 3" });
        _tutDict.Add(10, new System.String[] { "As you see: The calculation is made instantly and is stored into this Mighty Arithmetic Transport Hold " + System.Environment.NewLine +
                                               System.Environment.NewLine + "Short: 'MATH'",
                                               "Wie du siehst werden die Berechnungen sofort ausgeführt und in dieser Berechnungs-Organisations-eXpression (kurz: Box)  gespeichert" });
        _tutDict.Add(11, new System.String[] { "So the result is a 9. To gain a 10 you need to ADD the 1 left." + System.Environment.NewLine +
                                               System.Environment.NewLine + "I think, you can do this by your own",
                                               "Nun haben wir das Ergebnis. Für eine 10 muss nur noch eine 1 addiert werden " + System.Environment.NewLine +
                                               System.Environment.NewLine + "Das bekommst du sicher hin" });
        _tutDict.Add(12, new System.String[] { "Brilliant!!" + System.Environment.NewLine +
                                               "Now with the 10 in the 'MATH' you can wipe it off our blackboard." + System.Environment.NewLine +
                                               "Just click onto that blinking APPLY-button",
                                               "Brilliant!!" + System.Environment.NewLine +
                                               "Mit dieser Zahl in unserer 'Box' kannst du nun die 10 von der Tafel wischen" + System.Environment.NewLine +
                                               "Dafür klicke einfach auf den blinkenden Knopf" });
        _tutDict.Add(13, new System.String[] { "As you see the assigned number will dissappear automatically", "Die Nummer wird dann weggewischt und es bleibt nur noch Kreidestaub über." });
        _tutDict.Add(14, new System.String[] { "So when you have used all dice, you need to reroll the dice first to continue playing." + System.Environment.NewLine +
                                               System.Environment.NewLine + "So click onto the REROLL button again",
                                               "Nachdem wir alle Würfel benutzt haben, müssen wir zum Fortfahren erst erneut würfeln" + System.Environment.NewLine +
                                               System.Environment.NewLine + "Klicke also erneut auf 'Würfeln'" });
        // The English and German lines are joined by NewLine into three lines each, and both ask
        // for 6 × 6.
        _tutDict.Add(15, new System.String[] { "3 times 6 ... BAZINGA!!" + System.Environment.NewLine +
                                               "Let's use 'm to make some big numbers." + System.Environment.NewLine +
                                               "Try 6 multiply by 6",
                                               "3 mal eine 6 ... BAZINGA!!" + System.Environment.NewLine +
                                               "Lass uns ganz groß denken!" + System.Environment.NewLine +
                                               "Versuche mal 6 mit 6 zu multiplizieren." });
        _tutDict.Add(16, new System.String[] { "Woof... hehe... Guess my math skills got a little rusty here...", "Ufff... haha... Könnte sein, dass meine Mathekenntnisse etwas eingerostet sind.." });
        _tutDict.Add(17, new System.String[] { "That number is kinda big tho to use it here. " + System.Environment.NewLine +
                                               "But with that nice RESET-button you easily can reset miscalculations... or mistakes made by yourself (or me)",
                                               "Die Zahl is viel zu groß, um sie hier nutzen zu können " + System.Environment.NewLine +
                                               "Aber mit diesem Knopf kannst du jederzeit die Rechnungen zurücksetzen." });
        _tutDict.Add(18, new System.String[] { "And the best to this button: Don't cost you nothin'. Use it as often as you wish... or you may need.",
                                               "Das Beste an diesem Knopf ist: Du kannst ihn immer und immer wieder benutzen - ohne negative Auswirkungen!" });
        _tutDict.Add(19, new System.String[] { "Okay, back to the task:" + System.Environment.NewLine +
                                               "Can we wipe the 7 off the board in any way?",
                                               "Zurück zur Aufgabe:" + System.Environment.NewLine +
                                               "Lass uns mal versuchen, die 7 irgendwie verschwinden zu lassen." });
        // Shows how to reach 7 with three sixes: 6 ÷ 6 = 1, then 1 + 6 = 7. Step 19 sets the 7 as
        // the target, and step 22 tells the player to wipe it off.
        _tutDict.Add(20, new System.String[] { "To achieve this, try 6 DIVIDE by 6. And after that ADD the last die.", "Versuch mal 6 durch 6 zu teilen und danach die dritte 6 hinzu zu addieren" });
        _tutDict.Add(21, new System.String[] { "As you see: sometimes tricky and brainwashing math skills are needed to get you problem solved.",
                                               "Wie du sehen kannst, ist es manchmal notwendig, um die Ecke zu denken und unkonventionell an das Problem heran zu gehen." });
        _tutDict.Add(22, new System.String[] { "Now let's clear the 7 off the board and take another reroll.", "Lass uns die 7 von der Tafel wischen und erneut würfeln." });
        _tutDict.Add(23, new System.String[] { "You do not have to use all dice for just one number... you can clear more numbers within one roll",
                                               "Ach so: Du musst nicht alle Würfel für eine Zahl nutzen. Du kannst auch mehrere Zahlen wegwischen, solange du Würfel übrig hast" });
        // Gives a hint for clearing 8 and 2 in one roll: 4 × 2 = 8, and the die that is left over
        // is the 2. Each language is split into five lines by NewLine.
        _tutDict.Add(24, new System.String[] { "So try to clear the 8 and the 2" + System.Environment.NewLine +
                                               System.Environment.NewLine + "Tip:" + System.Environment.NewLine +
                                               "8 = 4 times the 2" + System.Environment.NewLine +
                                               "2... well that is what's left I guess",
                                               "Lass uns die 8 und die 2 wegwischen" + System.Environment.NewLine +
                                               System.Environment.NewLine + "Tipp:" + System.Environment.NewLine +
                                               "8 = 4 mal 2" + System.Environment.NewLine +
                                               "2... nun.. das ist einfach eine 2" });
        _tutDict.Add(25, new System.String[] { "Amazing! You did it! You successfully cleared a whole board.", "Wundervoll! Du hast ein komplettes Spielfeld geräumt." });
        _tutDict.Add(26, new System.String[] { "In normal games another board is built instantly after clearing a board to continue playing.. But it's okay for now",
                                               "Im normalen Spielverlauf würde hier sofort ein Neues geschaffen werden... Aber im Tutorial reicht es erstmal." });
        _tutDict.Add(27, new System.String[] { "That's the way to play this game. But let me give you some more information",
                                               "Das ist quasi der Weg, dieses Spiel zu spielen. Ein paar Dinge solltest du aber noch wissen:" });
        _tutDict.Add(28, new System.String[] { "The main goal is to get as many points as you can. Each wiped number will count itself to the scoreboard as value",
                                               "Das primäre Ziel des Spiels ist es, so viele Punkte zu erreichen wie du kannst. Hierbei zählt jede gewischte Zahl ihren Wert zu den Punkten hinzu." });
        _tutDict.Add(29, new System.String[] { "Additional you get extra points for every board you clear within your run and extra points for every reroll left unused.",
                                               "Zusätzlich bekommst du Extrapunkte für jedes geräumte Spielfeld und für jedes Neu-Würfeln, das nicht genutzt wurde" });
        // Both languages hold just "..." for this step, so the tutorial still shows a line here.
        _tutDict.Add(30, new System.String[] { "...", "..." });
        _tutDict.Add(31, new System.String[] { "However...", "Allerdings..." });
        _tutDict.Add(32, new System.String[] { "... there is also an end. And this will happen when you have lost your last life remaining",
                                               "... kann das Spiel auch enden. Und das ist der Fall, sobald dein letztes verbleibendes Leben aufgebraucht wurde." });
        _tutDict.Add(33, new System.String[] { "At that point your game will end and you score is counting for the highscore table... if you beat the highest scores",
                                               "Sollte dieser Fall eintreten, wird dein Punktestand in die Highscore-Tabelle übertragen - sofern du einen Highscore geschlagen hast." });
        _tutDict.Add(34, new System.String[] { "Therefor you need to know that..", "Dazu solltest du noch wissen,..." });
        _tutDict.Add(35, new System.String[] { ".. you lose 1 life whenever you reroll again when you still have a die left unused.",
                                               "dass du ein Leben verlierst, wann immer du neu würfelst und noch nicht genutzte Würfel übrig hast." });
        _tutDict.Add(36, new System.String[] { ".. you lose a life by rerolling without rerolls left and the board stayed uncleared at that moment.",
                                               "oder du neu würfelst, kein weiteres Würfeln mehr übrig hast, aber die Tafel nicht geräumt worden ist." });
        _tutDict.Add(37, new System.String[] { "For as long as you have lifes left another board is created then and you can continue playing until the end of the game.",
                                               "Sollte dieser Fall eintreten wird einfach ein neues Spielbrett geschaffen" });
        // For step 38 the English text is "..." while the German text finishes the sentence begun
        // in step 37. The two languages split this passage across steps in different ways.
        _tutDict.Add(38, new System.String[] { "...", "und du kannst weiterspielen bis alle Leben aufgebraucht sind" });
        _tutDict.Add(39, new System.String[] { "So are you ready to play this game and kick everyone else outta the highscore table?",
                                               "Bist du nun also bereit, um dich mit anderen MathManiacs zu messen und den Highscore zu sprengen?" });
        _tutDict.Add(40, new System.String[] { "Some advise here: Try to learn the game from it's easiest gamemode and go ahead after some time playing.",
                                               "Mein Ratschlag an dich wäre: Spiel erstmal in niedrigeren Spiel-Modi bis du das Spiel beherrschst." });
        _tutDict.Add(41, new System.String[] { "If you want the most ultimate, craziest and most mathmartial challenge - beat me in challenging game mode.",
                                               "Solltest du jedoch die ultimative und krasseste mathematische Herausforderung suchen: Spiele den Challenge-Modus" });
        _tutDict.Add(42, new System.String[] { "So, good luck my fellow student  " + System.Environment.NewLine +
                                               " And come back whenever you want me to explain something again",
                                               "Viel Glück, junger Student. Und komm jederzeit wieder, wenn ich dir das Prinzip nochmals erklären soll" });
        // Steps 43 and 44 hold "..." in both languages, so the keys run without gaps up to 44.
        _tutDict.Add(43, new System.String[] { "...", "..." });
        _tutDict.Add(44, new System.String[] { "...", "..." });
    }

    /// <summary>
    /// UnityEngine.Random.Range with int arguments leaves out the upper bound, so the index runs
    /// from 0 to Count − 1, which is 0 to 30 here. For example, a draw of 4 gives "Is it my turn
    /// already?" in English. Called on an empty list, Range(0, 0) would return 0 and the lookup
    /// would throw ArgumentOutOfRangeException.
    /// </summary>
    internal string GetRandomAISlogan()
    {
        return _AIThinkSlogans[UnityEngine.Random.Range(0, _AIThinkSlogans.Count)][GetLanguageIdentifier()];
    }
}
