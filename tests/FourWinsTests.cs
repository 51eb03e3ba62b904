/*
 * Plays the Four Wins mode from its settings screen through whole games, including the computer
 * opponent. StartFourWins loads FourWinsSettings, applies the given commands and clicks StartGame;
 * Players and Board then look up the running game's objects on each use. MakeTwelveOn and
 * ClaimTwelve rig a tile and the dice so that one known calculation claims that tile, and several
 * tests mark tiles with BlurThisTile to build lines before that claim. Waits advance the simulated
 * clock, and the computer's turns are checked only after long waits.
 */
using System.Linq;
using System.Reflection;
using MathManiac.FourWins;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FourWinsTests : GameTest
{
    private static PlayersController Players
    {
        get { return Find<PlayersController>("Players"); }
    }

    /// <summary>
    /// Indexed [x, y]: after Width8 the first dimension is 8 and the second 5.
    /// </summary>
    private static Tile[,] Board
    {
        get { return Find<FourWinsCalculation>("CalculationModule").tileField.tiles; }
    }

    private static void StartFourWins(params string[] settings)
    {
        Start("FourWinsSettings");
        Do("wait 0.1");
        Do(settings);
        Do("click StartGame", "wait 0.1");
    }

    /// <summary>
    /// Gives the tile the number 12 (swapping with the tile that had it) and the dice 3, 4, 1, 1, 1.
    /// </summary>
    private static void MakeTwelveOn(Tile target)
    {
        // Null when no tile has 12; when the target already has it, both calls give it 12 again.
        // Swapping rather than overwriting leaves no second 12 on the board.
        var holder = Board.Cast<Tile>().FirstOrDefault(tile => tile.tileData._number == 12);
        holder?.SetNumber(target.tileData._number);
        target.SetNumber(12);
        var dice = Find<FourWinsCalculation>("CalculationModule").dice;
        int[] faces = { 3, 4, 1, 1, 1 };
        for (int i = 0; i < dice.Length; i++)
            dice[i].actualDiceRoll = faces[i];
    }

    private static void ClaimTwelve()
    {
        // Clicks Dice1, Multiply and Dice2 and applies; the score of 12 checked after it matches 3
        // × 4, the first two faces MakeTwelveOn sets.
        Do("click Dice1", "click Multiply", "click Dice2", "click Apply");
    }

    [Fact]
    public void StartCarriesTheSettingsIntoTheGame()
    {
        StartFourWins("type Player1Name Ann", "click Player1Blue", "click Width8", "click MaxNumber100", "click AIToggle", "click AIEasy");

        Assert.Equal(8, Board.GetLength(0));
        Assert.Equal(5, Board.GetLength(1));
        var numbers = Board.Cast<Tile>().Select(tile => tile.tileData._number).ToList();
        Assert.All(numbers, n => Assert.InRange(n, 1, 100));
        Assert.Equal(40, numbers.Distinct().Count());
        Assert.Equal("Ann", TextOf("Player1Name"));
        Assert.Equal(Colors.FourWinsBlue, Players.Players[0].PlayerColor);
        Assert.True(Players.Players[1].IsAI);
        Assert.EndsWith("(AI)", TextOf("Player2Name"));
        Assert.Equal(FourWinsAIController.AIDifficulty.Easy, Find<FourWinsAIController>("AI").MyDifficulty);
        Assert.Equal(SettingsController.PlayMode.OnePerRound, Players.GameMode);
        Assert.False(IsShown("Settings"));
    }

    [Fact]
    public void MaximaTooSmallForTheBoardAreDisabledAndTheChoiceMovesUp()
    {
        Start("FourWinsSettings");
        // 11 × 7 = 77 tiles need 77 different numbers, more than maxima of 50 or 70 allow, so both
        // are disabled and the choice lands on 100.
        Do("wait 0.1", "click Width11", "click Height7");
        var settings = Find<SettingsController>("Settings");

        Assert.False(settings.MaxNumber50.interactable);
        Assert.False(settings.MaxNumber70.interactable);
        Assert.True(settings.MaxNumber100.isOn);
        Assert.Equal(100, settings._maxNumber);
        Assert.Contains("MaxNumber70 is disabled", Do("click MaxNumber70"));

        // From 35 to 100 there are fewer numbers than 77 tiles, while 35 to 150 holds enough, so
        // the choice moves on to 150.
        Do("click MinNumber35");
        Assert.True(settings.MaxNumber150.isOn);
        Assert.False(settings.MaxNumber100.isOn);
        Assert.Equal(150, settings._maxNumber);
    }

    [Fact]
    public void AColourTakenByOnePlayerIsHiddenFromTheOther()
    {
        Start("FourWinsSettings");
        Do("wait 0.1");
        string[] colours = { "Red", "Green", "Yellow" };
        // Player 1 is offered some of Red, Green and Yellow, and exactly one of all six colours is
        // hidden from player 2 before the click.
        var free = colours.First(c => IsShown("Player1" + c));
        var before = Players1Colour();
        var hiddenBefore = colours.Concat(new[] { "Blue", "Orange", "Purple" }).Single(c => !IsShown("Player2" + c));

        Do("click Player1" + free);

        // The picked colour is now hidden from player 2, the one hidden before is offered again,
        // and the label shows player 1's new colour.
        Assert.False(IsShown("Player2" + free));
        Assert.True(IsShown("Player2" + hiddenBefore));
        Assert.NotEqual(before, Players1Colour());
        Assert.Equal(Players1Colour(), Find<Text>("Player1Label").color);
    }

    private static Color Players1Colour()
    {
        return Find<SettingsController>("Settings").ColorPlayer1;
    }

    [Fact]
    public void TheComputerOpponentTakesThePlayModeAndPlayer2sName()
    {
        Start("FourWinsSettings");
        Do("wait 0.1", "click DiceLeft");
        var settings = Find<SettingsController>("Settings");
        Assert.Equal(SettingsController.PlayMode.UntilDiceLeft, settings.ActivePlayMode);

        // Turning the computer on forces OnePerRound and locks both DiceLeft and the player 2 name
        // field, which then refuses typing.
        Do("click AIToggle");

        Assert.False(settings.PlayModeDiceLeft.interactable);
        Assert.True(settings.PlayModeOnePerRound.isOn);
        Assert.Equal(SettingsController.PlayMode.OnePerRound, settings.ActivePlayMode);
        Assert.False(settings.Player2.interactable);
        Assert.Contains("takes no typing", Do("type Player2Name Bob"));
    }

    [Fact]
    public void InOnePerRoundAClaimScoresInThePlayersColourAndPassesTheTurn()
    {
        StartFourWins("type Player1Name Ann", "type Player2Name Bob");
        var player = Players.ActualPlayer;
        Assert.Contains(player.PlayerName.text, TextOf("TurnAnnouncement"));
        var target = Board[2, 2];
        MakeTwelveOn(target);

        ClaimTwelve();

        Assert.Equal(player, target.player);
        Assert.Equal(player.PlayerColor, target.GetComponent<SpriteRenderer>().color);
        Assert.Equal(12, player.score);
        Assert.Equal("12", player.PlayerScore.text);
        Assert.Equal(player.Opponent, Players.ActualPlayer);
        Assert.Contains(player.Opponent.PlayerName.text, TextOf("TurnAnnouncement"));
    }

    [Fact]
    public void InTheDiceLeftModeThePlayerKeepsTheTurnUntilEndTurn()
    {
        StartFourWins("click DiceLeft");
        var player = Players.ActualPlayer;
        MakeTwelveOn(Board[1, 1]);

        ClaimTwelve();
        Assert.Equal(player, Players.ActualPlayer);
        Assert.Equal(player, Board[1, 1].player);

        Do("click EndTurn");
        Assert.Equal(player.Opponent, Players.ActualPlayer);
    }

    [Theory]
    [InlineData(1, 0)]
    [InlineData(0, 1)]
    [InlineData(1, 1)]
    [InlineData(1, -1)]
    public void FourInARowWinsTheRoundAndStartsANewOne(int dx, int dy)
    {
        StartFourWins();
        var player = Players.ActualPlayer;
        // For (1, -1) y starts at 3 so the line stays on the board: tiles (0, 3), (1, 2), (2, 1)
        // and the twelve on (3, 0); for (0, 1) it is (0, 0) to (0, 2) with the twelve on (0, 3).
        int y0 = dy < 0 ? 3 : 0;
        for (int i = 0; i < 3; i++)
            Board[i * dx, y0 + i * dy].BlurThisTile(player);
        MakeTwelveOn(Board[3 * dx, y0 + 3 * dy]);

        ClaimTwelve();
        Assert.Equal("1", player.PlayerWins.text);
        // Right after the win the turn has not passed; 3 seconds later the board is empty and the
        // opponent moves.
        Assert.Equal(player, Players.ActualPlayer);

        Do("wait 3");
        Assert.DoesNotContain(Board.Cast<Tile>(), tile => tile.player != null);
        Assert.Equal(player.Opponent, Players.ActualPlayer);
    }

    [Fact]
    public void TheComputerPlaysItsTurnOnTheCalculatorClaimsATileAndHandsTheTurnBack()
    {
        StartFourWins("type Player1Name Ann", "click AIToggle", "click AIMedium");
        if (!Players.ActualPlayer.IsAI)
            Do("click EndTurn");
        var ai = Players.Players[1];
        Assert.Equal(ai, Players.ActualPlayer);

        // Partway through its turn the computer shows AISlogan; after 20 more seconds it has
        // claimed exactly one tile, scored and handed back the turn.
        Do("wait 6.5");
        Assert.True(IsShown("AISlogan"));
        Do("wait 20");

        Assert.Single(Board.Cast<Tile>(), tile => tile.player == ai);
        Assert.True(ai.score > 0);
        Assert.Equal(Players.Players[0], Players.ActualPlayer);
        Assert.False(IsShown("AISlogan"));
    }

    [Fact]
    public void TheComputersClaimCountsTowardsTheFullBoardReshuffle()
    {
        StartFourWins("click AIToggle", "click AIMedium");
        if (!Players.ActualPlayer.IsAI)
            Do("click EndTurn");
        var calc = Find<FourWinsCalculation>("CalculationModule");
        // All but one of the 7 x 5 claims that fill the board are taken to be made already.
        typeof(FourWinsCalculation).GetField("clearedTiles", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(calc, 7 * 5 - 1);

        // The computer's single claim makes 35, after which every tile is free again.
        Do("wait 26.5");

        Assert.DoesNotContain(Board.Cast<Tile>(), tile => tile.player != null);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AtChallengeTheComputerCompletesItsOwnThreeOrBlocksThePlayers(bool ownThree)
    {
        StartFourWins("click AIToggle", "click AIChallenge");
        if (!Players.ActualPlayer.IsAI)
            Do("click EndTurn");
        var ai = Players.Players[1];
        var owner = ownThree ? ai : Players.Players[0];
        // Tiles (0, 1) to (2, 1) belong to the owner and (3, 1) holds 12: with its own three the
        // computer's claim wins the round, with the player's three its claim on (3, 1) blocks and
        // wins nothing.
        for (int x = 0; x < 3; x++)
            Board[x, 1].BlurThisTile(owner);
        MakeTwelveOn(Board[3, 1]);

        Do("wait 25");

        Assert.Equal(ownThree ? "1" : "0", ai.PlayerWins.text);
        if (!ownThree)
            Assert.Equal(ai, Board[3, 1].player);
    }

    [Fact]
    public void TheMenuOverlayAsksBeforeGoingBackToTheMainMenu()
    {
        StartFourWins();

        Do("click Menu", "wait 0.1");
        Assert.True(IsShown("Overlay"));
        Assert.Equal("Yes", TextOf("Yes"));
        Do("click No");
        Assert.False(IsShown("Overlay"));

        Assert.Contains("scene: MainMenu", Do("click Menu", "click Yes"));
    }
}
