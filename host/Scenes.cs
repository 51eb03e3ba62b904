// Stand-ins for the engine's scene files: each builder creates a scene's objects with the names the
// scripts look up and the fields their inspectors set.
using MathManiac.FourWins;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// These five names are the scenes Boot accepts and the ones CheckScene lets play on.
    /// SoundManager is built by Boot but is not a scene here.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["GameScene"] = GameScene;
        Engine.Scenes["GameEndScene"] = GameEndScene;
        Engine.Scenes["FourWinsSettings"] = FourWinsSettings;
        Engine.Scenes["FourWinsScene"] = FourWinsScene;
        Engine.Scenes["Tutorial"] = Tutorial;
    }

    /// <summary>
    /// The persistent sound object with blank placeholder clips.
    /// </summary>
    public static void SoundManager()
    {
        // The SoundManager component shares its object with the AudioSource. Each clip is a blank
        // AudioClip named for its use.
        var go = Kit.Object("SoundManager");
        go.AddComponent<AudioSource>();
        var sound = go.AddComponent<SoundManager>();
        sound.LifeLost = new AudioClip { name = "life lost" };
        sound.UseDie = new AudioClip { name = "use die" };
        sound.Negative = new AudioClip { name = "negative" };
        sound.WipeTileAway = new AudioClip { name = "wipe tile away" };
        sound.ResetDice = new AudioClip { name = "reset dice" };
        sound.RerollDice = new AudioClip { name = "reroll dice" };
        sound.BoardCleared = new AudioClip { name = "board cleared" };
        sound.HighscoreReached = new AudioClip { name = "highscore reached" };
    }

    /// <summary>
    /// Builds the main game scene. The Calculations component is the hub that receives the timer,
    /// dice, board, displays and buttons.
    /// </summary>
    public static void GameScene()
    {
        Kit.Camera();
        Kit.BetaBanner();

        // The timer object carries GameTimeController, and both timer texts are its children.
        var timer = Kit.Object("Timer");
        var timerController = timer.AddComponent<GameTimeController>();
        var timerText = Kit.Text("TimerText", timer);
        var timerLabel = Kit.Text("TimerLabel", timer);

        var calc = Kit.Object("CalculationModule").AddComponent<Calculations>();
        timerController.calc = calc;
        calc.TimerObj = timer;
        calc.timerController = timerController;
        calc.TimerText = timerText;
        calc.borderedButtonsSprites = Kit.OperatorSprites();

        // Five dice, Dice1 to Dice5, each with seven face sprites named "0" to "6".
        calc.dice = new Dice[5];
        for (int i = 0; i < calc.dice.Length; i++)
        {
            var die = Kit.Image("Dice" + (i + 1), null);
            calc.dice[i] = die.gameObject.AddComponent<Dice>();
            calc.dice[i].diceSprites = Kit.DieFaces(7);
        }

        calc.tileField = Kit.Object("TileField").AddComponent<TileField>();
        calc.tileField.myPrefab = Kit.TilePrefab();

        // Each display pairs a Text made by Kit.Text with a controller on the same object that is
        // pointed back at that Text.
        calc.scoreboard = Kit.Text("Score").gameObject.AddComponent<ScoreBoardController>();
        calc.scoreboard.ScoreBoardText = calc.scoreboard.GetComponent<Text>();
        calc.lifesLeftController = Kit.Text("Lifes").gameObject.AddComponent<LifesLeftController>();
        calc.lifesLeftController.LifeLeftText = calc.lifesLeftController.GetComponent<Text>();
        calc.diceRollsLeftController = Kit.Text("RollsLeft").gameObject.AddComponent<DiceRollsLeftController>();
        calc.diceRollsLeftController.DiceRollsLeftText = calc.diceRollsLeftController.GetComponent<Text>();
        calc.calcNumber = Kit.Text("Result").gameObject.AddComponent<CalculationNumber>();
        calc.calcNumber.CalcText = calc.calcNumber.GetComponent<Text>();

        Kit.OperatorButtons(calc.borderedButtonsSprites, calc.SetCalcTypeToAdd, calc.SetCalcTypeToSub, calc.SetCalcTypeToMul, calc.SetCalcTypeToDiv);
        // The Texts added to the Apply and Reset buttons are the ones the language changer gets
        // further down.
        var apply = Kit.Button("Apply", calc.ApplyCalculatedNumberToField).gameObject.AddComponent<Text>();
        var reset = Kit.Button("Reset", calc.ResetAllDice).gameObject.AddComponent<Text>();
        // The reroll button calls StartNewDiceRoll with false.
        calc.diceRollButton = Kit.Button("RerollButton", () => calc.StartNewDiceRoll(false)).gameObject;
        Kit.Button("StartButton", calc.StartTheGame);
        Kit.Button("ExitButton", calc.CancelGame);

        var exitPanel = Kit.Overlay("ExitPanel");
        calc.exitPanel = exitPanel.GetComponent<RectTransform>();
        // The exit panel holds Sure, Yes and No. Yes and No each get a SpriteRenderer and a script
        // that holds calc. The panel is hidden once built.
        var sure = Kit.Text("Sure", exitPanel);
        var yes = Kit.Text("Yes", exitPanel);
        yes.gameObject.AddComponent<SpriteRenderer>();
        yes.gameObject.AddComponent<YesButton>().calc = calc;
        var no = Kit.Text("No", exitPanel);
        no.gameObject.AddComponent<SpriteRenderer>();
        no.gameObject.AddComponent<NoButton>().calc = calc;
        exitPanel.SetActive(false);

        var mode = Kit.Text("GameMode");
        // GameModeShowcaseController is given the Text on its own object.
        mode.gameObject.AddComponent<GameModeShowcaseController>().gameModeSC = mode;

        var language = Kit.Object("LanguageChanger").AddComponent<GameSceneLanguageChanger>();
        language.Apply = apply;
        language.Reset = reset;
        language.Life = Kit.Text("LifeLabel");
        language.RollsLeft = Kit.Text("RollsLeftLabel");
        language.Score = Kit.Text("ScoreLabel");
        language.YesT = yes;
        language.NoT = no;
        language.SureT = sure;
        language.TimerWatch = timerLabel;
    }

    /// <summary>
    /// Builds the end screen. Each label text goes to the language changer, and its digits text
    /// goes to EndSceneController.
    /// </summary>
    public static void GameEndScene()
    {
        Kit.BetaBanner();

        var language = Kit.Object("LanguageChanger").AddComponent<EndSceneLanguageChanger>();
        language.Title = Kit.Text("Title");
        var end = Kit.Object("EndSceneController").AddComponent<EndSceneController>();
        language.Score = Kit.Text("ScoreLabel");
        end.scoreDigits = Kit.Text("ScoreDigits");
        language.BoardsCleared = Kit.Text("BoardsClearedLabel");
        end.boardDigits = Kit.Text("BoardsClearedDigits");
        language.TotalTiles = Kit.Text("TilesLabel");
        end.tileDigits = Kit.Text("TilesDigits");
        language.DiceRolled = Kit.Text("DiceRolledLabel");
        end.diceDigits = Kit.Text("DiceRolledDigits");
        language.HighestSinglePoints = Kit.Text("HighestPointsLabel");
        end.h_pointsDigits = Kit.Text("HighestPointsDigits");

        // NewHighscore is the parent of the highscore text and of the name input. The input is
        // stored as its GameObject, with the InputField added afterwards.
        end.highscoreSprites = Kit.Object("NewHighscore");
        language.NewHighscore = Kit.Text("NewHighscoreText", end.highscoreSprites);
        end.InputField = Kit.Image("NameInput", null, end.highscoreSprites).gameObject;
        end.InputField.AddComponent<InputField>();
        language.TextBoxInlay = Kit.Text("NamePlaceholder", end.InputField);

        // Again and Menu each carry a Text on the button object for the language changer.
        language.Again = Kit.Button("Again", end.PlayAgain).gameObject.AddComponent<Text>();
        language.Menu = Kit.Button("Menu", end.BackToMainMenu).gameObject.AddComponent<Text>();
        Kit.Object("GameResult").AddComponent<GameResult>();
    }
}
