/*
 * Checks the end-of-game screen and the data the game keeps between runs: highscore tables, a
 * saved game, tutorial texts and resolution labels. Each end-screen test stores a result in
 * GlobalManager.actualGameResults, starts GameEndScene with the arguments --mode Easy and drives
 * it through Do with wait, type and click commands. Highscores are checked in highscore.json under
 * DataDir and in GlobalManager's tables after LoadStandardHighscores and then LoadHighscoreData.
 * The other tests call the save and load methods or the data classes directly.
 */
using System.IO;
using Assets.Game.Scripts.Resolution;
using Xunit;

public class EndSceneAndDataTests : GameTest
{
    private static void EndGameWithScore(int score)
    {
        // Only the score changes between tests; the 2 and the 99 come back on screen as the
        // boards-cleared and highest-points digits.
        GlobalManager.actualGameResults = new HighscoreField("", score, 2, 30, 12, 99);
        Start("--mode", "Easy", "GameEndScene");
    }

    [Fact]
    public void TheEndScreenShowsTheResultsAndWritesANewHighscoreIntoTheTableFile()
    {
        EndGameWithScore(700);
        var printed = Do("wait 0.1");

        Assert.Contains("sound: highscore reached", printed);
        Assert.Equal("700", TextOf("ScoreDigits"));
        Assert.Equal("2", TextOf("BoardsClearedDigits"));
        Assert.Equal("99", TextOf("HighestPointsDigits"));
        Assert.True(IsShown("NewHighscore"));

        Do("type NameInput Ann", "click Menu");

        Assert.Equal("MainMenu", UnityEngine.Engine.ActiveScene);
        Assert.Contains("Ann", File.ReadAllText(Path.Combine(DataDir, "highscore.json")));
        GlobalManager.LoadStandardHighscores();
        GlobalManager.LoadHighscoreData();
        Assert.Equal("Ann", GlobalManager.EasyHighscores[1].Name);
        Assert.Equal(700, GlobalManager.EasyHighscores[1].Score);
    }

    [Fact]
    public void AScoreBelowTheTableIsNoHighscoreAndPlayAgainWritesNothing()
    {
        EndGameWithScore(50);
        Do("wait 0.1");
        Assert.False(IsShown("NewHighscore"));

        Assert.Contains("scene: GameScene", Do("click Again"));
        Assert.False(File.Exists(Path.Combine(DataDir, "highscore.json")));
    }

    [Theory]
    [InlineData(700, 1)]
    [InlineData(105, 9)]
    public void ANewHighscoreGoesInAtItsRankAndPushesTheLowerEntriesDown(int score, int rank)
    {
        var table = GlobalManager.GetStandardHighscore(GlobalManager.GameHardness.Easy);
        EndGameWithScore(score);
        Do("wait 0.1", "type NameInput Ann", "click Again");

        var written = GlobalManager.EasyHighscores;
        // For 700 at rank 1, entry 0 keeps the standard score, entry 1 takes 700 and entries 2 to
        // 9 hold standard entries 1 to 8, so standard entry 9 drops out; for 105 at rank 9 only
        // entry 8 is compared before 105 and the loop does not run.
        Assert.Equal(table[rank - 1].Score, written[rank - 1].Score);
        Assert.Equal(score, written[rank].Score);
        for (int i = rank + 1; i < 10; i++)
            Assert.Equal(table[i - 1].Score, written[i].Score);
    }

    [Fact]
    public void HighscoreTablesAreSavedAndLoadedAndSeededWithoutAFile()
    {
        GlobalManager.LoadHighscoreData();
        Assert.Equal("Mr. Math Maniac", GlobalManager.VeryEasyHighscores[0].Name);
        Assert.Equal(1992, GlobalManager.ChallengeHighscore[0].Score);

        // Entry 3 is changed and entry 9 is not, so the load must bring back the changed entry
        // while untouched ones keep their seeded names.
        GlobalManager.HardHighscores[3] = new HighscoreField("Bea", 1200, 3, 40, 20, 500);
        GlobalManager.SaveHighscoreData();
        GlobalManager.LoadStandardHighscores();
        GlobalManager.LoadHighscoreData();

        Assert.Equal("Bea", GlobalManager.HardHighscores[3].Name);
        Assert.Equal(500, GlobalManager.HardHighscores[3].HighestPointsPerGame);
        Assert.Equal("Number Cruncher", GlobalManager.HardHighscores[9].Name);
    }

    [Fact]
    public void ASavedGameReadsBackWithItsTilesDiceCountsAndDifficulty()
    {
        var tiles = new[] { new TileData(12, 1, 2, true), new TileData(3, 2, 1, false) };
        var dice = new[] { "Dice1;4;True;True;True", "Dice5;2;False;False;True" };
        GlobalManager.SaveActualGame(new SaveGameData(tiles, 120, 3, 6, 2, 14, 19, 80, GlobalManager.GameHardness.Medium, dice));

        var save = GlobalManager.LoadActualGame();

        Assert.Equal(12, save.tileArray[0]._number);
        Assert.True(save.tileArray[0].isBlured);
        Assert.Equal(2, save.tileArray[0].yPosition);
        Assert.Equal(dice, save.DiceString);
        // The seven counts are compared in the constructor's order after the tiles: score, dice
        // rolls left, lifes, boards cleared, dice rolled, tiles eliminated and highest single
        // points.
        Assert.Equal(new[] { 120, 3, 6, 2, 14, 19, 80 }, new[] { save.Score, save.DiceRollsLeft, save.Lifes, save.BoardsCleared, save.DiceRolled, save.TilesEliminated, save.HighestSinglePoints });
        Assert.Equal(GlobalManager.GameHardness.Medium, save.Difficulty);
        // Medium yields 8 rows and columns, 4 dice and 8 initial dice rolls; none of these is
        // passed in, so they come from the difficulty.
        Assert.Equal(8, save.GetRowAndColCount());
        Assert.Equal(4, save.GetDiceCounts());
        Assert.Equal(8, save.GetInitNumbersOfDiceRolls());
    }

    [Fact]
    public void TutorialTextsComeInTheChosenLanguageWithUSReadingEnglish()
    {
        var english = new TutorialTexts(GlobalManager.LanguageSettings.English).GetTutorialTextsForStep(0);
        var german = new TutorialTexts(GlobalManager.LanguageSettings.German).GetTutorialTextsForStep(0);

        Assert.StartsWith("Oh Hallo!", german);
        Assert.NotEqual(german, english);
        // US English must give exactly the English text.
        Assert.Equal(english, new TutorialTexts(GlobalManager.LanguageSettings.US).GetTutorialTextsForStep(0));
    }

    [Fact]
    public void AResolutionIsLabelledWithItsSizeAndInfo()
    {
        Assert.Equal("1920 x 1080 | 16:9", new ResolutionData(1920, 1080, "16:9").text);
        // Without info the separator stays, leaving a trailing "| ".
        Assert.Equal("800 x 600 | ", new ResolutionData(800, 600).text);
    }
}
