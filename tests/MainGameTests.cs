/*
 * Drives the main game through clicks and waits and checks its board, counters, dice, scoring,
 * saving and scene changes. Each test starts a game in a chosen mode and often sets dice faces
 * straight on the Dice components. It then reads labels by object name and tile data through the
 * calculation module. Helpers look the module and dice up again on each call, since resuming or
 * loading a scene replaces the objects.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainGameTests : GameTest
{
    private static Calculations Calc
    {
        get { return Find<Calculations>("CalculationModule"); }
    }

    private static void StartGame(params string[] args)
    {
        // GameScene goes last, after the test's flags; the start button click and a 3-second wait
        // then bring up the board.
        Start(args.Concat(new[] { "GameScene" }).ToArray());
        Do("click StartButton", "wait 3");
    }

    private static Tile[] Tiles()
    {
        var tiles = new System.Collections.Generic.List<Tile>();
        // Flattens the field in its enumeration order; comparisons of BoardNumbers between two
        // boards rely on that order being the same.
        foreach (Tile tile in Calc.tileField)
            tiles.Add(tile);
        return tiles.ToArray();
    }

    private static int[] BoardNumbers()
    {
        return Tiles().Select(tile => tile.tileData._number).ToArray();
    }

    private static void SetDice(params int[] faces)
    {
        for (int i = 0; i < faces.Length; i++)
            Find<Dice>("Dice" + (i + 1)).actualDiceRoll = faces[i];
    }

    [Fact]
    public void NewGameSetsUpTheDifficultysBoardLivesRollsAndDice()
    {
        StartGame("--mode", "Easy");

        // Easy gives 36 tiles holding each number from 1 to 36 once, four lives, five rolls and
        // four dice, with a fifth die hidden.
        Assert.Equal(Enumerable.Range(1, 36), BoardNumbers().OrderBy(n => n));
        Assert.Equal("4", TextOf("Lifes"));
        Assert.Equal("5", TextOf("RollsLeft"));
        Assert.Equal("Easy", TextOf("GameMode"));
        Assert.Equal("Apply", TextOf("Apply"));
        for (int i = 1; i <= 4; i++)
            Assert.InRange(int.Parse(Find<Image>("Dice" + i).sprite.name), 1, 6);
        Assert.False(IsShown("Dice5"));
    }

    [Fact]
    public void GermanLabelsWithTheGermanLanguage()
    {
        StartGame("--mode", "VeryEasy", "--language", "German");

        Assert.Equal("Nutzen", TextOf("Apply"));
        Assert.Equal("Sehr Einfach", TextOf("GameMode"));
        Assert.Equal("Punkte", TextOf("ScoreLabel"));
    }

    [Fact]
    public void RerollingWithAnUnusedDieCostsALifeAndARoll()
    {
        StartGame("--mode", "Easy");

        // The dice are still unused after the start, so one reroll drops lives from 4 to 3 and
        // rolls from 5 to 4.
        Do("click RerollButton", "wait 2");

        Assert.Equal("3", TextOf("Lifes"));
        Assert.Equal("4", TextOf("RollsLeft"));
        Assert.True(IsShown("Dice1"));
    }

    [Fact]
    public void RerollingWithNoRollsLeftCostsALifeAndBuildsANewBoard()
    {
        StartGame("--mode", "VeryEasy");
        // Three rerolls in VeryEasy leave 0 rolls and 2 lives; the fourth then costs a life,
        // refills rolls to 3 and changes the board.
        Do("click RerollButton", "wait 2", "click RerollButton", "wait 2", "click RerollButton", "wait 2");
        Assert.Equal("0", TextOf("RollsLeft"));
        Assert.Equal("2", TextOf("Lifes"));
        var before = BoardNumbers();

        Do("click RerollButton", "wait 2");

        Assert.Equal("1", TextOf("Lifes"));
        Assert.Equal("3", TextOf("RollsLeft"));
        Assert.NotEqual(before, BoardNumbers());
    }

    [Fact]
    public void CalculatingRefusesANegativeDifferenceAndAnInexactDivision()
    {
        StartGame("--mode", "Easy");
        SetDice(2, 5, 3, 6);

        // 2 minus 5 would be negative, so the operation is refused: the result stays 2 and Dice2
        // stays available.
        var refused = Do("click Dice1", "click Minus", "click Dice2");
        Assert.Contains("sound: negative", refused);
        Assert.Equal("2", TextOf("Result"));
        Assert.True(IsShown("Dice2"));

        // 2 divided by 3 is inexact and is refused the same way.
        Do("click Divide", "click Dice3");
        Assert.Equal("2", TextOf("Result"));
        Assert.True(IsShown("Dice3"));

        // Traced: 2 plus 5 gives 7, times 6 gives 42, and the accepted Dice2 is used up.
        Do("click Plus", "click Dice2", "click Multiply", "click Dice4");
        Assert.Equal("42", TextOf("Result"));
        Assert.False(IsShown("Dice2"));

        // A refused die takes no part in the result, so wiping its tile leaves the die unused.
        Do("click Reset", "click Dice1", "click Divide", "click Dice3", "click Plus", "click Dice2", "click Apply");
        Do("click Dice3", "click Reset");
        Assert.True(IsShown("Dice3"));
    }

    [Fact]
    public void ApplyingWipesTheTileWithTheResultAndScoresIt()
    {
        StartGame("--mode", "Easy");
        SetDice(2, 5, 3, 6);

        // 5 plus 2 applies 7: tile 7 is wiped, 7 is scored, the result goes back to 0 and both
        // dice are used up.
        Do("click Dice2", "click Plus", "click Dice1", "click Apply");

        var tile = Tiles().Single(t => t.tileData._number == 7);
        Assert.True(tile.tileData.isBlured);
        Assert.Equal("cleared", tile.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("7", TextOf("Score"));
        Assert.Equal("0", TextOf("Result"));
        Assert.False(IsShown("Dice1"));
    }

    /// <summary>
    /// Clears all of the six's row but the six, then wipes the six with the die given.
    /// </summary>
    private static string WinTheBoardWithASix(string die)
    {
        // Rows are indexed by the six's xPosition less one; marking the others blurred directly
        // leaves the six as the only open tile in its row.
        var tiles = Calc.tileField.tiles;
        var six = Tiles().Single(t => t.tileData._number == 6);
        int row = six.tileData.xPosition - 1;
        for (int j = 0; j < tiles.GetLength(1); j++)
            if (tiles[row, j] != six)
                tiles[row, j].tileData.isBlured = true;
        Find<Dice>(die).actualDiceRoll = 6;

        return Do("click " + die, "click Apply");
    }

    [Fact]
    public void AFullRowWinsTheBoardWithTheDifficultysBonusesAndANewBoard()
    {
        StartGame("--mode", "Easy");

        var printed = WinTheBoardWithASix("Dice1");

        Assert.Contains("sound: board cleared", printed);
        // The six's own points plus the bonus amounts the test expects for Easy; the board is then
        // rebuilt with no wiped tiles and rolls back at 5.
        Assert.Equal((6 + 2 + 5 + 8).ToString(), TextOf("Score"));
        Assert.DoesNotContain(Tiles(), t => t.tileData.isBlured);
        Assert.Equal("5", TextOf("RollsLeft"));
    }

    [Fact]
    public void ResetBringsBackTheDiceOfAnUnfinishedCalculation()
    {
        StartGame("--mode", "Easy");
        SetDice(2, 5);
        Do("click Dice1", "click Plus", "click Dice2");

        Do("click Reset");

        Assert.True(IsShown("Dice1"));
        Assert.True(IsShown("Dice2"));
        Assert.Equal("0", TextOf("Result"));
        Do("click Dice2");
        Assert.Equal("5", TextOf("Result"));
    }

    [Fact]
    public void LosingTheLastLifeEndsTheGameAndHandsTheResultsToTheEndScene()
    {
        StartGame("--mode", "Easy");
        SetDice(2, 5);
        // Applying 7 first gives the end scene one wiped tile and a score of 7 to show.
        Do("click Dice1", "click Plus", "click Dice2", "click Apply");

        // With Dice3 and Dice4 unused, four rerolls take the four Easy lives to 0; the last wait
        // is short so the game-over state can be checked before the scene changes.
        var printed = Do("click RerollButton", "wait 2", "click RerollButton", "wait 2", "click RerollButton", "wait 2", "click RerollButton", "wait 1");
        Assert.Equal("0", Calc.lifesLeftController.LifeLeftText.text);
        Assert.Equal(new Color(89 / 255f, 50 / 255f, 43 / 255f), Calc.lifesLeftController.LifeLeftText.color);
        Assert.False(IsShown("Dice1"));
        printed += Do("wait 3");

        // The end scene shows the run's figures, and the SaveGame preference is 0 once the game
        // has ended.
        Assert.Contains("scene: GameEndScene", printed);
        Assert.Equal("7", TextOf("ScoreDigits"));
        Assert.Equal("1", TextOf("TilesDigits"));
        Assert.Equal("5", TextOf("DiceRolledDigits"));
        Assert.Equal(0, PlayerPrefs.GetInt("SaveGame"));
    }

    [Fact]
    public void LeavingWithYesSavesTheGameAndResumingRestoresIt()
    {
        StartGame("--mode", "Easy");
        // One reroll and one applied 7 leave a state to check after resuming: 3 lives, 4 rolls,
        // score 7 and two dice used.
        Do("click RerollButton", "wait 2");
        SetDice(2, 5);
        Do("click Dice2", "click Plus", "click Dice1", "click Apply");
        var board = BoardNumbers();
        var faces = new[] { Find<Dice>("Dice3").actualDiceRoll, Find<Dice>("Dice4").actualDiceRoll };

        Do("click ExitButton");
        Assert.True(IsShown("ExitPanel"));
        Do("click No");
        Assert.False(IsShown("ExitPanel"));
        Do("click ExitButton");
        // No only closes the panel; Yes writes lastGame.json in the data folder and returns to the
        // main menu.
        var printed = Do("click Yes");

        Assert.Contains("scene: MainMenu", printed);
        Assert.True(File.Exists(Path.Combine(DataDir, "lastGame.json")));
        Assert.True(Program.Finished);

        // The Hard flag gives way to the saved Easy game, as the next assertion checks.
        Start("--mode", "Hard", "--resume", "GameScene");
        Do("wait 1");

        Assert.Equal(GlobalManager.GameHardness.Easy, GlobalManager.gameSetting.GameHardness);
        Assert.Equal(board, BoardNumbers());
        Assert.True(Tiles().Single(t => t.tileData._number == 7).tileData.isBlured);
        Assert.Equal("7", TextOf("Score"));
        Assert.Equal("3", TextOf("Lifes"));
        Assert.Equal("4", TextOf("RollsLeft"));
        Assert.False(IsShown("Dice1"));
        Assert.False(IsShown("Dice2"));
        // The unused Dice3 and Dice4 come back with the faces they had before leaving.
        Assert.Equal(faces, new[] { Find<Dice>("Dice3").actualDiceRoll, Find<Dice>("Dice4").actualDiceRoll });
        Assert.False(IsShown("Dice5"));
    }

    [Fact]
    public void AResumedBoardScoresFromItsClearedTilesTowardsTheBestBoard()
    {
        // Winning the first board makes its six's 6 points the best board; the 7 scored on the
        // next board is saved while that board is unfinished.
        StartGame("--mode", "Easy");
        WinTheBoardWithASix("Dice1");
        SetDice(2, 5);
        Do("click Dice1", "click Plus", "click Dice2", "click Apply", "click ExitButton", "click Yes");
        Assert.Equal(6, GlobalManager.LoadActualGame().HighestSinglePoints);

        Start("--resume", "GameScene");
        Do("wait 1");
        // After resuming, winning that board with a six also counts its earlier 7, giving 13.
        WinTheBoardWithASix("Dice3");
        Do("click ExitButton", "click Yes");

        Assert.Equal(7 + 6, GlobalManager.LoadActualGame().HighestSinglePoints);
    }

    [Fact]
    public void TheTimeChallengeEndsTheGameWhenTheClockRunsOutAndLeavingItSavesNothing()
    {
        // The time-challenge clock starts at 15:00 and counts down with the waits; 900 more
        // seconds run it past zero and end the game.
        StartGame("--mode", "VeryEasy", "--time-challenge");
        Assert.Equal("15:00", TextOf("TimerText"));
        Do("wait 10");
        Assert.Equal("14:50", TextOf("TimerText"));

        Assert.Contains("scene: GameEndScene", Do("wait 900"));

        StartGame("--mode", "VeryEasy", "--time-challenge");
        // Leaving a time challenge writes no save file and clears the static time-challenge flag.
        Do("click ExitButton", "click Yes");
        Assert.False(File.Exists(Path.Combine(DataDir, "lastGame.json")));
        Assert.False(GlobalManager.isTimeChallenge);
    }

    [Fact]
    public void TheBetaBannerIsKeptOnceAcrossSceneLoadsAndTheCameraAspectIsSet()
    {
        StartGame("--mode", "Easy");
        Assert.Equal(1920f / 1080f, Find<Camera>("Main Camera").aspect);

        Do("click ExitButton", "click Yes");
        Start("--mode", "Easy", "GameScene");
        Do("wait 1");
        // Results are set by hand because the end scene is loaded directly here instead of by
        // finishing a game.
        GlobalManager.actualGameResults = new HighscoreField();
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameEndScene");
        Do("wait 1");

        // After the game scene, main menu, second game scene and end scene have loaded, exactly
        // one BetaBanner object exists.
        Assert.Single(Engine.Objects, go => go.name == "BetaBanner");
        Assert.Equal("GameEndScene", Engine.ActiveScene);
    }
}
