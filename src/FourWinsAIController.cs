/*
 * Plays a computer opponent's turn on a four-in-a-row grid where a tile is played by building its
 * number from five dice. After delays and a slogan, it lists every value the dice reach by
 * chaining +, -, * and exact /. It then tries searches in priority order: finish a line, block
 * one, extend an open pair, touch or approach own tiles, or take any reachable tile. Each search
 * fills a shared tile list that its Play method samples against possibleNumbers, so
 * possibleNumbers must be rebuilt first. Difficulty rolls can skip a found move, and WipeTile
 * replays the chosen chain one step per second.
 */
using MathManiac.FourWins;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This is the Script for the AI controller.
/// </summary>
public class FourWinsAIController : MonoBehaviour
{
    /// <summary>
    /// Every Calculations the current dice allow, singles included. AddAllSingles and
    /// CalculatePossibleNumbers only append to it, so StartingTurn clears it before each turn.
    /// Several entries can share one value, and the Play methods take the first entry whose value
    /// equals a tile's number.
    /// </summary>
    private List<Calculations> possibleNumbers = new List<Calculations>();
    public PlayersController Players;
    public GameObject SlogenObj;
    public Text Slogan;
    /// <summary>
    /// Seconds WipeTile waits after each pick, each operator and the final use. At 1 s, a full
    /// five-dice chain takes about ten seconds to replay: one pick, four operator-and-pick pairs,
    /// then the use. A single die takes two seconds.
    /// </summary>
    float WaitTime = 1f;
    /// <summary>
    /// Empty cells one step from a tile of Players.ActualPlayer, in any of eight directions. A cell
    /// touching two such tiles is added twice, which doubles its odds in PlayTileNextTo's random
    /// pick.
    /// </summary>
    List<Tile> nextTiles = new List<Tile>();
    /// <summary>
    /// Empty cells two steps from a tile of Players.ActualPlayer in a straight or diagonal line.
    /// The cell between them is not checked, so it may be empty or taken by anyone.
    /// </summary>
    List<Tile> nearTiles = new List<Tile>();
    /// <summary>
    /// Unblurred cells whose number some calculation reaches. A cell is added once per matching
    /// calculation, so numbers reachable in many ways are picked more often by PlayAnyTile.
    /// </summary>
    List<Tile> anyTiles = new List<Tile>();
    /// <summary>
    /// Cells that would complete four in a line for Players.Players[1].Opponent.
    /// IsOpponentCloseToWin fills it, and PlayBlockingRound samples it.
    /// </summary>
    List<Tile> OpponentTiles = new List<Tile>(40);
    /// <summary>
    /// Cells that would complete four in a line for Players.Players[1]. IsAICloseToWin fills it,
    /// and PlayWinningRound samples it.
    /// </summary>
    List<Tile> winTiles = new List<Tile>(40);
    //TO WIPE 3 SLOTS
    List<Tile> thirdTiles = new List<Tile>(40);

    /// <summary>
    /// The pattern checks index it as tiles[x, y], with x below calc.colCount and y below
    /// calc.rowCount. It stays null until Start has run, so no search may run before that.
    /// </summary>
    TileField field;

    //The Difficultly of the Game. Character will play Harder in higher difficults
    public enum AIDifficulty
    {
        /// <summary>
        /// Each Try method switches on these names. Challenge always accepts a found move, and no
        /// lower level accepts a move more often than a higher one. These numeric values are not
        /// used in any arithmetic here.
        /// </summary>
        VeryEasy = 1,
        Easy = 2,
        Medium = 4,
        Hard = 8,
        Challenge = 16
    }
    /// <summary>
    /// none is the "no further step" marker: new Calculations start with it and WipeTile stops at
    /// it.
    /// </summary>
    public enum CalculationWay
    {
        none = 0,
        Add = 1,
        Sub = 2,
        Mul = 3,
        /// <summary>
        /// A Div step is kept only when its quotient is whole, because IsNatural200 tests it with
        /// float division. The integer division used when storing the value therefore gives the
        /// same number.
        /// </summary>
        Div = 4
    }

    public AIDifficulty MyDifficulty;

    bool HasTurnFinished;
    private int NumberToWipe;
    /// <summary>
    /// Holds one way to reach value from the dice. Start from number1, then apply calcW1 with
    /// number2 to the running result, then calcW2 with number3, and so on. For example, 4 Mul 6 Sub
    /// 3 gives 24 and then 21, stored as value 21 with maxCalculationStep 2.
    /// </summary>
    private class Calculations
        // To create in Calculation (one calculation based on Reandomly determined Dice with all possible - and / )
    {
        /// <summary>
        /// The chain's result. For chained entries it is a whole number from 1 to 200, because
        /// IsNatural200 screens every step. Single entries carry the die face as read from
        /// actualDiceRoll.
        /// </summary>
        public int value;
        /// <summary>
        /// Die faces in the order they are used. Fields beyond maxCalculationStep + 1 keep their
        /// default of 0 and are never read by WipeTile or ToString.
        /// </summary>
        public int number1;
        public int number2;
        public int number3;
        public int number4;
        public int number5;
        /// <summary>
        /// calcW1 joins number1 and number2. Each later operator applies the next number to the
        /// running result. Steps the chain does not use stay none, and WipeTile reads that as the
        /// end of the chain.
        /// </summary>
        public CalculationWay calcW1;
        public CalculationWay calcW2;
        public CalculationWay calcW3;
        public CalculationWay calcW4;

        /// <summary>
        /// Number of operators in the chain, from 0 to 4. ToString uses it to decide how many
        /// numbers to print.
        /// </summary>
        public int maxCalculationStep;

        public Calculations()
        {
            calcW1 = CalculationWay.none;
            calcW2 = CalculationWay.none;
            calcW3 = CalculationWay.none;
            calcW4 = CalculationWay.none;
        }

        public override string ToString()
        {
            // Prints maxCalculationStep + 1 numbers with the operator names between them, so step
            // 2 gives "21 - 4 Mul 6 Sub 3". Any count outside 0 to 4 falls back to the
            // single-number form.
            switch (maxCalculationStep)
            {
                case 0:
                    return $"{value} - {number1}";
                case 1:
                    return $"{value} - {number1} {calcW1} {number2}";
                case 2:
                    return $"{value} - {number1} {calcW1} {number2} {calcW2} {number3}";
                case 3:
                    return $"{value} -  {number1} {calcW1} {number2} {calcW2} {number3} {calcW3} {number4}";
                case 4:
                    return $"{value} - {number1} {calcW1} {number2} {calcW2} {number3} {calcW3} {number4} {calcW4} {number5}";
                default:
                    return $"{value} - {number1}";

            }
        }
    }

    /// <summary>
    /// field is cached from the calculator at start.
    /// </summary>
    void Start()
    {
        field = Players.calc.tileField;
    }

    // Update is called once per frame
    void Update()
    {

    }
    public string GetAINames()
    {
        string[] names = new string[]
        {
            "Ada_21",
            "Cal Q. Lator",
            "ProfessorAbacus"
        };

        // Picks one of three fixed names and appends an AI suffix. The integer overload of
        // Random.Range excludes its upper bound, so indices 0 to 2 are all reachable.
        return names[UnityEngine.Random.Range(0, names.Length)] + "  (AI)";

    }

    /// <summary>
    /// Order in which the AI plays:
    /// 1. Lokk if you have 3 next to each other ( way to win) play the one that makes you win
    /// 2 . look if if opponent has 3 in row, block that
    /// 3 . Look if you have 2 next to each other with free tiles on both ends, play one of the ends
    /// 4 . look for free tiles right next to own numbers
    /// 5 . look if near to other Numbers to play some relative triangle to not win the round realy fast
    /// 6 . play any Number 
    /// </summary>

    // Start AIs round
    public void StartingTurn()
    {
        // Needed because CalculatePossibleNumbers only appends. Without this clear, numbers made
        // from the last turn's dice would still match tiles.
        possibleNumbers.Clear();
        // The whole decision runs inside StartDelay as a coroutine, so StartingTurn returns before
        // any move is chosen.
        StartCoroutine(StartDelay());
        Debug.Log(MyDifficulty);
    }

    /// <summary>
    /// Runs one AI turn. A search whose list has no reachable number, or whose difficulty roll
    /// fails, hands control to the next search down. The turn ends with Players.ChangePlayer when
    /// even AnyNumberWipeable finds nothing.
    /// </summary>
    private IEnumerator StartDelay()
    {
        yield return new WaitForSeconds(3f);
        // ShowAISlogan runs in parallel. Its own 3 s delay puts the slogan on screen 6 s after
        // StartingTurn, and it hides the slogan at 10 s.
        StartCoroutine(ShowAISlogan());
        HasTurnFinished = false;
        // Together with the first 3 s wait, the dice are evaluated 9 s after StartingTurn, while
        // the slogan is still showing.
        yield return new WaitForSeconds(6);
        // Must run before every search below. Each Wipeable check and each Play method matches
        // tile numbers against possibleNumbers.
        CalculatePossibleNumbers();

        // Fills winTiles. The bool is only logged; ArePossibleNumbersWipeable decides from the
        // list itself and returns false when the list is empty.
        bool AIWinPossible = IsAICloseToWin();
        Debug.Log($"{nameof(AIWinPossible)}: {AIWinPossible}");

        var wipeableWinning = ArePossibleNumbersWipeable(winTiles);
        Debug.Log($"Is Tile to win possible: {wipeableWinning}");

        // A failed difficulty roll still falls through to blocking, so a lower level may pass over
        // a win it could have made.
        var winTileWiped = TryWipeWinningNumber(wipeableWinning);
        Debug.Log($"Winning is success: {winTileWiped}");
        if (!winTileWiped)
        {
            //2 . look if ther is an opponent who is close to wining
            var OpponentWinPossible = IsOpponentCloseToWin();
            // OpponentWinPossible is only logged. The next call fills no list;
            // IsOpponentCloseToWin has already filled OpponentTiles.
            Debug.Log($"Is there a Win-Option for opponent: {OpponentWinPossible}");
            // wipeableWinning is reused here. True means at least one cell that would block the
            // opponent carries a reachable number.
            wipeableWinning = ArePossibleNumbersWipeable(OpponentTiles);
            Debug.Log($"Are opponent winning tiles wipeable: {wipeableWinning}");

            var blockOpponentWin = TryBlockOpponentWinNumber(wipeableWinning);

            Debug.Log($"Blocking the opponent is successful: {blockOpponentWin}");

            if (blockOpponentWin)
            {
                // OpponentTiles holds a reachable number on this path, so PlayBlockingRound's
                // random search normally finds it long before its try cap.
                PlayBlockingRound();
            }
            else
            {
                //look for 3rd Dice in Row
                LookForThirdTile();

                // LookForThirdTile's own return value is ignored. This check also returns false
                // for an empty thirdTiles.
                var wipeAble = ArePossibleNumbersWipeable(thirdTiles);

                if (!TryWipingThirdTile(wipeAble))
                {
                    //4. Look if there is anybody next to our numbers
                    var nextTiles = AreNumbersNextToOursWipeable(this.nextTiles);

                    // The local bool declared above shadows the field, which is why the list is
                    // passed as this.nextTiles. The bool only means the list is non-empty, not
                    // that any of its numbers is reachable.
                    Debug.Log($"Are there numbers right next to us: {nextTiles}");

                    // TryWipeNumberNextToUs only rolls for difficulty. PlayTileNextTo then
                    // searches for a cell whose number matches a calculation.
                    var wipeNumNextToUs = TryWipeNumberNextToUs(nextTiles);

                    Debug.Log($"Is a number next to us wipeable: {wipeNumNextToUs}");
                    if (!wipeNumNextToUs)
                    {
                        //5. look if any of our Tiles have anything in their near
                        var tilesNear = AreNumbersNearUsWipeable(this.nearTiles);

                        Debug.Log($"Are there numbers near: {tilesNear}");


                        // As with the next-to cells, nearTiles is not filtered by number. If none
                        // matches, PlayTileNearAround passes the turn after its try cap instead of
                        // falling back to any tile.
                        var wipeNumberNearUs = TryWipeNumberNearUs(tilesNear);

                        Debug.Log($"Is a number relative near wipeable: {wipeNumberNearUs}");
                        if (!wipeNumberNearUs)
                        {
                            // Reached only when every higher step was skipped. This scan uses the
                            // array's own bounds rather than colCount and rowCount.
                            var anyWipeable = AnyNumberWipeable();

                            Debug.Log($"Is any number wipable: {anyWipeable}");

                            if (anyWipeable)
                            {
                                // anyTiles holds only cells that matched a calculation, so
                                // PlayAnyTile finds a move on its first draw.
                                PlayAnyTile();
                            }
                            else
                            {
                                // No unblurred tile number can be made from these dice, so the
                                // turn passes without a move.
                                Players.ChangePlayer();
                            }
                        }
                        else
                        {
                            PlayTileNearAround();
                        }
                    }
                    else
                    {
                        PlayTileNextTo();
                    }
                }
                else
                {
                    PlayThirdTile();
                }
            }
        }
        else
        {
            // HasTurnFinished becomes true only on this winning path. It is reset to false earlier
            // in every turn.
            HasTurnFinished = true;
            PlayWinningRound();
        }


    }

    /// <summary>
    /// Accepts a found open pair with odds set by level: Challenge always, Hard about 95%, Medium
    /// 85%, Easy 70%, and 40% for VeryEasy or any unlisted level. Each roll draws a fresh random
    /// value.
    /// </summary>
    private bool TryWipingThirdTile(bool wipeable)
    {
        if (!wipeable) return false;

        switch (MyDifficulty)
        {
            case AIDifficulty.Challenge:
                return true;
            case AIDifficulty.Hard:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.95f)) return false;
                break;
            case AIDifficulty.Medium:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.85f)) return false;
                break;
            case AIDifficulty.Easy:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.7f)) return false;
                break;
            default:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.4f)) return false;
                break;
        }
        return true;
    }

    /// <summary>
    /// Collects the open ends of every two-in-a-row of Players.Players[1] that has empty cells on
    /// both sides, across all three directions. Each match adds both ends, so an end shared by two
    /// pairs appears twice.
    /// </summary>
    private bool LookForThirdTile()
    {
        thirdTiles.Clear();

        // colCount bounds x and rowCount bounds y, matching the order of the tiles[x, y] index.
        var width = Players.calc.colCount;
        var height = Players.calc.rowCount;

        CheckForVerticalThirdTile(width, height, Players.Players[1], thirdTiles);
        CheckForHorizontalThirdTile(width, height, Players.Players[1], thirdTiles);
        CheckForDiagonalThirdTile(width, height, Players.Players[1], thirdTiles);

        return thirdTiles.Count > 0;
    }

    /// <summary>
    /// Checks every four-cell window along both diagonals. The loops stop at width - 4 and height -
    /// 4 so that x + 3 and y + 3 stay on the board.
    /// </summary>
    private void CheckForDiagonalThirdTile(int width, int height, Player player, List<Tile> thirdTiles)
    {
        for (int x = 0; x < width - 3; x++)
        {
            for (int y = 0; y < height - 3; y++)
            {
                // Rising window (x,y) to (x+3,y+3): empty, own, own, empty adds both empty ends.
                if (field.tiles[x, y].player == null && field.tiles[x + 1, y + 1].player == player && field.tiles[x + 2, y + 2].player == player && field.tiles[x + 3, y + 3].player == null)
                {
                    thirdTiles.Add(field.tiles[x, y]);
                    thirdTiles.Add(field.tiles[x + 3, y + 3]);
                }

                // Falling window (x,y+3), (x+1,y+2), (x+2,y+1), (x+3,y), tested with the same
                // empty-own-own-empty pattern.
                if (field.tiles[x, y + 3].player == null && field.tiles[x + 1, y + 2].player == player && field.tiles[x + 2, y + 1].player == player && field.tiles[x + 3, y + 0].player == null)
                {
                    thirdTiles.Add(field.tiles[x, y + 3]);
                    thirdTiles.Add(field.tiles[x + 3, y + 0]);
                }
            }
        }
    }

    /// <summary>
    /// x stops at width - 4 so x + 3 stays in range. In a row of 7, windows start at x = 0 to 3.
    /// </summary>
    private void CheckForHorizontalThirdTile(int width, int height, Player player, List<Tile> thirdTiles)
    {
        for (int x = 0; x < width - 3; x++)
        {
            for (int y = 0; y < height; y++)
            {
                // For example, with row cells 2 to 5 reading empty, own, own, empty, cells 2 and 5
                // are both added.
                if (field.tiles[x, y].player == null && field.tiles[x + 1, y].player == player && field.tiles[x + 2, y].player == player && field.tiles[x + 3, y].player == null)
                {
                    thirdTiles.Add(field.tiles[x, y]);
                    thirdTiles.Add(field.tiles[x + 3, y]);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern along y, with y stopping at height - 4. In a column of 6, windows start at y =
    /// 0 to 2.
    /// </summary>
    private void CheckForVerticalThirdTile(int width, int height, Player player, List<Tile> thirdTiles)
    {
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height - 3; y++)
            {
                if (field.tiles[x, y].player == null && field.tiles[x, y + 1].player == player && field.tiles[x, (y + 2)].player == player && field.tiles[x, y + 3].player == null)
                {
                    thirdTiles.Add(field.tiles[x, y]);
                    thirdTiles.Add(field.tiles[x, y + 3]);
                }
            }
        }
    }

    /// <summary>
    /// Draws cells at random until one's number matches a calculation, then starts WipeTile for it.
    /// The first matching entry in possibleNumbers is used, which is a single die whenever one
    /// equals the number.
    /// </summary>
    void PlayThirdTile()
    {
        int i = 0;
        Calculations Calc = null;
        while (Calc == null)
        {
            var tile = thirdTiles[UnityEngine.Random.Range(0, thirdTiles.Count)];

            foreach (var item in possibleNumbers)
            {
                if (item.value == tile.tileData._number)
                {
                    Calc = item;
                    break;
                }
            }

            if (Calc != null)
            {
                StartCoroutine(WipeTile(tile, Calc));
            }
            i++;

            // After 10001 draws without a match, the loop gives up and the turn passes below.
            if (i > 10000)
            {
                break;
            }
        }

        if (i > 10000)
        {
            Players.ChangePlayer();
        }
    }

    /// <summary>
    /// Same draw loop over anyTiles. Every cell in anyTiles matched a calculation when it was
    /// collected, so the first draw succeeds.
    /// </summary>
    void PlayAnyTile()
    {
        int i = 0;
        Calculations Calc = null;
        while (Calc == null)
        {
            var tile = anyTiles[UnityEngine.Random.Range(0, anyTiles.Count)];

            foreach (var item in possibleNumbers)
            {
                if (item.value == tile.tileData._number)
                {
                    Calc = item;
                    break;
                }
            }

            if (Calc != null)
            {
                StartCoroutine(WipeTile(tile, Calc));
            }
            i++;

            if (i > 10000)
            {
                break;
            }
        }

        if (i > 10000)
        {
            Players.ChangePlayer();
        }
    }

    /// <summary>
    /// Replays the chosen calculation on the shared calculator in left-to-right order: start, first
    /// die, then each operator with its die, then the target tile. It waits WaitTime after each
    /// step. Runs as a coroutine, so the Play method that starts it returns at once.
    /// </summary>
    IEnumerator WipeTile(Tile tile, Calculations calc)
    {
        Players.calc.AI_Start_Calculating();

        Debug.Log($"Tile with number: {tile.tileData._number} with calculation: {calc}");

        // number1 is entered even for singles. A single die is just this pick followed by
        // AI_Use_Number.
        Players.calc.AI_Pick_Dice(calc.number1);
        yield return new WaitForSeconds(WaitTime);

        // A chain stops at the first none operator, since the constructor sets all four to none
        // and the builders fill them in order.
        if (calc.calcW1 != CalculationWay.none)
        {
            Players.calc.AI_Set_Calculation(calc.calcW1);
            yield return new WaitForSeconds(WaitTime);

            Players.calc.AI_Pick_Dice(calc.number2);
            yield return new WaitForSeconds(WaitTime);
        }

        if (calc.calcW2 != CalculationWay.none)
        {
            Players.calc.AI_Set_Calculation(calc.calcW2);
            yield return new WaitForSeconds(WaitTime);

            Players.calc.AI_Pick_Dice(calc.number3);
            yield return new WaitForSeconds(WaitTime);
        }

        if (calc.calcW3 != CalculationWay.none)
        {
            Players.calc.AI_Set_Calculation(calc.calcW3);
            yield return new WaitForSeconds(WaitTime);

            Players.calc.AI_Pick_Dice(calc.number4);
            yield return new WaitForSeconds(WaitTime);
        }

        if (calc.calcW4 != CalculationWay.none)
        {
            Players.calc.AI_Set_Calculation(calc.calcW4);
            yield return new WaitForSeconds(WaitTime);

            Players.calc.AI_Pick_Dice(calc.number5);
            yield return new WaitForSeconds(WaitTime);
        }


        // Called once, after every die and operator in the chain has been entered. The trailing
        // wait keeps the coroutine alive one more WaitTime.
        Players.calc.AI_Use_Number(tile);

        yield return new WaitForSeconds(WaitTime);
    }

    /// <summary>
    /// nearTiles is not filtered by number, so draws can keep missing. When no cell matches, all
    /// 10001 draws fail and the turn passes through ChangePlayer.
    /// </summary>
    void PlayTileNearAround()
    {
        int i = 0;
        Calculations Calc = null;
        while (Calc == null)
        {
            var tile = nearTiles[UnityEngine.Random.Range(0, nearTiles.Count)];

            foreach (var item in possibleNumbers)
            {
                if (item.value == tile.tileData._number)
                {
                    Calc = item;
                    break;
                }
            }

            if (Calc != null)
            {
                StartCoroutine(WipeTile(tile, Calc));
            }
            i++;

            if (i > 10000)
            {
                break;
            }
        }

        if (i > 10000)
        {
            Players.ChangePlayer();
        }
    }

    /// <summary>
    /// Same draw loop over nextTiles. That list is also unfiltered by number, so the 10000-try cap
    /// is the way out when none of its cells is reachable.
    /// </summary>
    void PlayTileNextTo()
    {
        int i = 0;
        Calculations Calc = null;
        while (Calc == null)
        {
            var tile = nextTiles[UnityEngine.Random.Range(0, nextTiles.Count)];

            foreach (var item in possibleNumbers)
            {
                if (item.value == tile.tileData._number)
                {
                    Calc = item;
                    break;
                }
            }

            if (Calc != null)
            {
                StartCoroutine(WipeTile(tile, Calc));
            }
            i++;

            if (i > 10000)
            {
                break;
            }
        }

        if (i > 10000)
        {
            Players.ChangePlayer();
        }
    }

    /// <summary>
    /// Picks a random blocking cell that holds a reachable number. If the opponent has several
    /// lines one cell short, only one of them is blocked this turn.
    /// </summary>
    void PlayBlockingRound()
    {
        int i = 0;
        Calculations Calc = null;
        while (Calc == null)
        {
            var tile = OpponentTiles[UnityEngine.Random.Range(0, OpponentTiles.Count)];

            foreach (var item in possibleNumbers)
            {
                if (item.value == tile.tileData._number)
                {
                    Calc = item;
                    break;
                }
            }

            if (Calc != null)
            {
                StartCoroutine(WipeTile(tile, Calc));
            }

            i++;
            if (i > 10000) break;
        }

        if (i > 10000)
        {

            Players.ChangePlayer();
        }
    }

    /// <summary>
    /// Same draw loop, with a lower cap of 1000 misses. winTiles is known to hold a reachable
    /// number when this runs.
    /// </summary>
    void PlayWinningRound()
    {
        Calculations Calc = null;
        int i = 0;
        while (Calc == null)
        {
            var tile = winTiles[UnityEngine.Random.Range(0, winTiles.Count)];

            foreach (var item in possibleNumbers)
            {
                if (item.value == tile.tileData._number)
                {
                    Calc = item;
                    break;
                }
            }

            if (Calc != null)
            {
                StartCoroutine(WipeTile(tile, Calc));
            }

            i++;
            if (i > 1000) break;
        }

        if (i > 1000)
        {
            Players.ChangePlayer();
        }
    }

    /// <summary>
    /// Walks every cell, using inclusive upper bounds from GetUpperBound. It adds an unblurred cell
    /// once for each calculation with its number, so a 12 reached as 6+6, 3*4 and 2*6 is added
    /// three times. Ownership is not checked here, only isBlured.
    /// </summary>
    private bool AnyNumberWipeable()
    {
        anyTiles.Clear();
        Tile[,] grid = field.tiles;
        int rowLength = grid.GetUpperBound(0);
        int colLength = grid.GetUpperBound(1);
        for (int i = grid.GetLowerBound(0); i <= rowLength; i++)
        {
            for (int j = grid.GetLowerBound(1); j <= colLength; j++)
            {
                var tile = grid[i, j];
                foreach (var item in possibleNumbers)
                {
                    if (tile.tileData._number == item.value && !tile.tileData.isBlured)
                    {
                        anyTiles.Add(tile);
                    }
                }
            }
        }

        return anyTiles.Count > 0;
    }

    /// <summary>
    /// Only VeryEasy is throttled, to about 45%. Every other level accepts whenever a near cell
    /// exists.
    /// </summary>
    private bool TryWipeNumberNearUs(bool areNumbersRelativeNextToUs)
    {
        if (!areNumbersRelativeNextToUs) return false;

        switch (MyDifficulty)
        {
            case AIDifficulty.VeryEasy:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.45f)) return false;
                break;
        }

        return true;
    }

    /// <summary>
    /// Cleared first because the list persists between turns. Uses Players.ActualPlayer rather than
    /// Players.Players[1]. Returns true when any cell was found, whatever its number.
    /// </summary>
    private bool AreNumbersNearUsWipeable(List<Tile> nearTiles)
    {
        nearTiles.Clear();

        var width = Players.calc.colCount;
        var height = Players.calc.rowCount;

        CheckForVerticalTileNearby(width, height, Players.ActualPlayer, nearTiles);
        CheckForHorizontalTileNearby(width, height, Players.ActualPlayer, nearTiles);
        CheckForDiagonalTileNearby(width, height, Players.ActualPlayer, nearTiles);

        return nearTiles.Count > 0;
    }

    /// <summary>
    /// Compares cells two apart on each diagonal: (x,y) with (x+2,y+2), and (x,y+2) with (x+2,y).
    /// When one is own and the other empty, the empty one is added. The loops stop at width - 3 and
    /// height - 3 so the +2 offsets stay in range.
    /// </summary>
    private void CheckForDiagonalTileNearby(int width, int height, Player player, List<Tile> list)
    {
        for (int x = 0; x < width - 2; x++)
        {
            for (int y = 0; y < height - 2; y++)
            {
                // For example, an own tile at (1,1) with (3,3) empty adds (3,3), whatever occupies
                // (2,2).
                if (field.tiles[x, y].player == player && field.tiles[x + 2, y + 2].player == null) list.Add(field.tiles[x + 2, y + 2]);


                if (field.tiles[x, y].player == null && field.tiles[x + 2, y + 2].player == player) list.Add(field.tiles[x, y]);



                if (field.tiles[x, y + 2].player == player && field.tiles[x + 2, y].player == null) list.Add(field.tiles[x + 2, y]);


                if (field.tiles[x, y + 2].player == null && field.tiles[x + 2, y].player == player) list.Add(field.tiles[x, y + 2]);

            }
        }
    }

    /// <summary>
    /// x stops at width - 3 so x + 2 stays in range. In a row of 7, the compared pairs run from
    /// (0,2) to (4,6).
    /// </summary>
    private void CheckForHorizontalTileNearby(int width, int height, Player player, List<Tile> list)
    {
        for (int x = 0; x < width - 2; x++)
        {
            for (int y = 0; y < height; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x + 2, y].player == null)
                {
                    list.Add(field.tiles[x + 2, y]);
                }

                if (field.tiles[x, y].player == null && field.tiles[x + 2, y].player == player)
                {
                    list.Add(field.tiles[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// y stops at height - 3. In a column of 6, the compared pairs run from (0,2) to (3,5).
    /// </summary>
    private void CheckForVerticalTileNearby(int width, int height, Player player, List<Tile> list)
    {
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height - 2; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x, y + 2].player == null)
                {
                    list.Add(field.tiles[x, y + 2]);
                }

                if (field.tiles[x, y].player == null && field.tiles[x, y + 2].player == player)
                {
                    list.Add(field.tiles[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// Odds by level: Challenge and Hard always accept, Medium about 90%, Easy 79%, and any other
    /// level 67%.
    /// </summary>
    private bool TryWipeNumberNextToUs(bool areNumbersNextToUs)
    {
        if (!areNumbersNextToUs) return false;

        switch (MyDifficulty)
        {
            case AIDifficulty.Challenge:
                return true;
            case AIDifficulty.Hard:
                return true;
            case AIDifficulty.Medium:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.9f)) return false;
                break;
            case AIDifficulty.Easy:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.79f)) return false;
                break;
            default:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.67f)) return false;
                break;
        }

        return true;
    }

    /// <summary>
    /// Cleared first because the list persists between turns. True only means some empty cell
    /// touches a tile of Players.ActualPlayer.
    /// </summary>
    private bool AreNumbersNextToOursWipeable(List<Tile> nextTiles)
    {
        nextTiles.Clear();

        var width = Players.calc.colCount;
        var height = Players.calc.rowCount;

        CheckForDiagonalTileNextTo(width, height, Players.ActualPlayer, nextTiles);
        CheckForHorizontalTilesNextTo(width, height, Players.ActualPlayer, nextTiles);
        CheckForVerticalTilesNextTo(width, height, Players.ActualPlayer, nextTiles);

        return nextTiles.Count > 0;
    }

    /// <summary>
    /// Pairs each cell with its neighbour at y + 1, and y stops at height - 2 so that neighbour
    /// exists. Whichever of the two is empty gets added when the other is own.
    /// </summary>
    private void CheckForVerticalTilesNextTo(int width, int height, Player player, List<Tile> nextTiles)
    {
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height - 1; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x, y + 1].player == null)
                {
                    nextTiles.Add(field.tiles[x, y + 1]);
                }

                if (field.tiles[x, y].player == null && field.tiles[x, y + 1].player == player)
                {
                    nextTiles.Add(field.tiles[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// Pairs each cell with its neighbour at x + 1, and x stops at width - 2. This gives the left
    /// and right neighbours of every own tile.
    /// </summary>
    private void CheckForHorizontalTilesNextTo(int width, int height, Player player, List<Tile> nextTiles)
    {
        for (int x = 0; x < width - 1; x++)
        {
            for (int y = 0; y < height; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y].player == null)
                {
                    nextTiles.Add(field.tiles[x + 1, y]);
                }

                if (field.tiles[x, y].player == null && field.tiles[x + 1, y].player == player)
                {
                    nextTiles.Add(field.tiles[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// Checks both diagonals of every 2x2 block. Together with the straight checks, this covers all
    /// eight neighbours of an own tile.
    /// </summary>
    private void CheckForDiagonalTileNextTo(int width, int height, Player player, List<Tile> nextTiles)
    {
        for (int x = 0; x < width - 1; x++)
        {
            for (int y = 0; y < height - 1; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y + 1].player == null)
                {
                    nextTiles.Add(field.tiles[x + 1, y + 1]);
                }

                if (field.tiles[x, y].player == null && field.tiles[x + 1, y + 1].player == player)
                {
                    nextTiles.Add(field.tiles[x, y]);
                }

                if (field.tiles[x, y + 1].player == player && field.tiles[x + 1, y].player == null)
                {
                    nextTiles.Add(field.tiles[x + 1, y]);
                }

                if (field.tiles[x, y + 1].player == null && field.tiles[x + 1, y].player == player)
                {
                    nextTiles.Add(field.tiles[x, y + 1]);
                }
            }
        }

    }

    /// <summary>
    /// Odds of blocking a found threat: Challenge always, Hard about 84%, Medium 60%, Easy 40%, and
    /// 15% for VeryEasy or any unlisted level.
    /// </summary>
    private bool TryBlockOpponentWinNumber(bool wipeable)
    {
        if (!wipeable) return false;
        switch (MyDifficulty)
        {
            case AIDifficulty.Challenge:
                return true;
            case AIDifficulty.Hard:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.84f)) return false;
                break;
            case AIDifficulty.Medium:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.6)) return false;
                break;
            case AIDifficulty.Easy:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.4)) return false;
                break;
            default:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.15)) return false;
                break;
        }

        return true;
    }

    /// <summary>
    /// Odds of taking a found win: Challenge always, Hard about 85%, Medium 60%, Easy 40%, and 15%
    /// for VeryEasy or any unlisted level.
    /// </summary>
    private bool TryWipeWinningNumber(bool wipeable)
    {
        if (!wipeable) return false;
        switch (MyDifficulty)
        {
            case AIDifficulty.Challenge:
                return true;
            case AIDifficulty.Hard:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.85f)) return false;
                break;
            case AIDifficulty.Medium:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.6)) return false;
                break;
            case AIDifficulty.Easy:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.4)) return false;
                break;
            default:
                if (!(UnityEngine.Random.Range(0f, 1f) < 0.15)) return false;
                break;
        }

        return true;
    }

    /// <summary>
    /// Returns true as soon as any cell's number equals any calculation's value. Ownership and blur
    /// are not checked. An empty list gives false without looking at possibleNumbers.
    /// </summary>
    private bool ArePossibleNumbersWipeable(List<Tile> tiles)
    {
        if (tiles.Count == 0) return false;
        foreach (var tile in tiles)
        {
            foreach (var item in possibleNumbers)
            {
                if (tile.tileData._number == item.value) return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Enumerates every ordered chain of two to five separate dice, applying each operator to the
    /// running result left to right. A branch is dropped as soon as a step fails IsNatural200, so
    /// later dice only extend chains whose every prefix is a whole number from 1 to 200.
    /// </summary>
    private void CalculatePossibleNumbers()
    {
        Debug.Log("Start-Calculating-AI-Values");
        var watch = new System.Diagnostics.Stopwatch();
        watch.Start();
        // Expects exactly five dice. actualDiceRoll is read as the die's face for the 1..6 loops
        // below.
        FourWinsDice[] dice = Players.calc.dice;
        List<int> list = new List<int>();
        list.Add(dice[0].actualDiceRoll);
        list.Add(dice[1].actualDiceRoll);
        list.Add(dice[2].actualDiceRoll);
        list.Add(dice[3].actualDiceRoll);
        list.Add(dice[4].actualDiceRoll);

        AddAllSingles(list);

        // Faces are tried as values 1 to 6 and removed from list while in use, so equal faces
        // still count as separate dice. With two 3s, Remove drops one and the j loop can pick the
        // other. Equal faces never yield the same chain twice, because each value is visited once
        // per level.
        for (int i = 1; i < 7; i++)
        {
            if (list.Contains(i))
            {
                list.Remove(i);

                for (int j = 1; j < 7; j++)
                {
                    // Built fresh for each j, extended by the k loop, and appended to
                    // possibleNumbers only after the deeper loops. For one pair of dice, the
                    // longer chains therefore come before the two-dice ones.
                    List<Calculations> n1n2 = new List<Calculations>();

                    if (list.Contains(j))
                    {
                        list.Remove(j);

                        // For example, with dice 6 and 4: 6+4=10, 6-4=2 and 6*4=24 pass, while
                        // 6/4=1.5 fails. The reverse order is tried separately when i = 4 and j =
                        // 6, where 4-6 fails.
                        if (IsNatural200(i, j, CalculationWay.Add))
                        {
                            n1n2.Add(new Calculations()
                            {
                                value = i + j,
                                number1 = i,
                                number2 = j,
                                calcW1 = CalculationWay.Add,
                                maxCalculationStep = 1
                            });
                        }

                        if (IsNatural200(i, j, CalculationWay.Sub))
                        {
                            n1n2.Add(new Calculations()
                            {
                                value = i - j,
                                number1 = i,
                                number2 = j,
                                calcW1 = CalculationWay.Sub,
                                maxCalculationStep = 1
                            });
                        }

                        if (IsNatural200(i, j, CalculationWay.Mul))
                        {
                            n1n2.Add(new Calculations()
                            {
                                value = i * j,
                                number1 = i,
                                number2 = j,
                                calcW1 = CalculationWay.Mul,
                                maxCalculationStep = 1
                            });
                        }

                        if (IsNatural200(i, j, CalculationWay.Div))
                        {
                            n1n2.Add(new Calculations()
                            {
                                value = i / j,
                                number1 = i,
                                number2 = j,
                                calcW1 = CalculationWay.Div,
                                maxCalculationStep = 1
                            });
                        }

                        for (int k = 1; k < 7; k++)
                        {
                            List<Calculations> n1n2n3 = new List<Calculations>();

                            if (list.Contains(k))
                            {
                                list.Remove(k);

                                // Each two-dice result is extended by k with all four operators.
                                // For example, 6-4=2 with k=3 gives 5 and 6, while -1 and 0.67 are
                                // dropped.
                                foreach (var item in n1n2)
                                {
                                    if (IsNatural200(item.value, k, CalculationWay.Add))
                                    {

                                        n1n2n3.Add(new Calculations()
                                        {
                                            value = item.value + k,
                                            number1 = item.number1,
                                            number2 = item.number2,
                                            number3 = k,
                                            calcW1 = item.calcW1,
                                            calcW2 = CalculationWay.Add,
                                            maxCalculationStep = 2
                                        });
                                    }

                                    if (IsNatural200(item.value, k, CalculationWay.Sub))
                                    {

                                        n1n2n3.Add(new Calculations()
                                        {
                                            value = item.value - k,
                                            number1 = item.number1,
                                            number2 = item.number2,
                                            number3 = k,
                                            calcW1 = item.calcW1,
                                            calcW2 = CalculationWay.Sub,
                                            maxCalculationStep = 2
                                        });
                                    }

                                    if (IsNatural200(item.value, k, CalculationWay.Mul))
                                    {
                                        n1n2n3.Add(new Calculations()
                                        {
                                            value = item.value * k,
                                            number1 = item.number1,
                                            number2 = item.number2,
                                            number3 = k,
                                            calcW1 = item.calcW1,
                                            calcW2 = CalculationWay.Mul,
                                            maxCalculationStep = 2
                                        });
                                    }

                                    if (IsNatural200(item.value, k, CalculationWay.Div))
                                    {
                                        n1n2n3.Add(new Calculations()
                                        {
                                            value = item.value / k,
                                            number1 = item.number1,
                                            number2 = item.number2,
                                            number3 = k,
                                            calcW1 = item.calcW1,
                                            calcW2 = CalculationWay.Div,
                                            maxCalculationStep = 2
                                        });
                                    }
                                }

                                for (int l = 1; l < 7; l++)
                                {
                                    List<Calculations> n1n2n3n4 = new List<Calculations>();

                                    if (list.Contains(l))
                                    {
                                        list.Remove(l);

                                        // Only three-dice chains that survived screening are
                                        // extended, so a dropped prefix never reappears at a
                                        // deeper level.
                                        foreach (var item in n1n2n3)
                                        {
                                            if (IsNatural200(item.value, l, CalculationWay.Add))
                                            {
                                                n1n2n3n4.Add(new Calculations()
                                                {
                                                    value = item.value + l,
                                                    number1 = item.number1,
                                                    number2 = item.number2,
                                                    number3 = item.number3,
                                                    number4 = l,
                                                    calcW1 = item.calcW1,
                                                    calcW2 = item.calcW2,
                                                    calcW3 = CalculationWay.Add,
                                                    maxCalculationStep = 3
                                                });
                                            }
                                            if (IsNatural200(item.value, l, CalculationWay.Sub))
                                            {
                                                n1n2n3n4.Add(new Calculations()
                                                {
                                                    value = item.value - l,
                                                    number1 = item.number1,
                                                    number2 = item.number2,
                                                    number3 = item.number3,
                                                    number4 = l,
                                                    calcW1 = item.calcW1,
                                                    calcW2 = item.calcW2,
                                                    calcW3 = CalculationWay.Sub,
                                                    maxCalculationStep = 3
                                                });
                                            }
                                            if (IsNatural200(item.value, l, CalculationWay.Mul))
                                            {
                                                n1n2n3n4.Add(new Calculations()
                                                {
                                                    value = item.value * l,
                                                    number1 = item.number1,
                                                    number2 = item.number2,
                                                    number3 = item.number3,
                                                    number4 = l,
                                                    calcW1 = item.calcW1,
                                                    calcW2 = item.calcW2,
                                                    calcW3 = CalculationWay.Mul,
                                                    maxCalculationStep = 3
                                                });
                                            }
                                            if (IsNatural200(item.value, l, CalculationWay.Div))
                                            {
                                                n1n2n3n4.Add(new Calculations()
                                                {
                                                    value = item.value / l,
                                                    number1 = item.number1,
                                                    number2 = item.number2,
                                                    number3 = item.number3,
                                                    number4 = l,
                                                    calcW1 = item.calcW1,
                                                    calcW2 = item.calcW2,
                                                    calcW3 = CalculationWay.Div,
                                                    maxCalculationStep = 3
                                                });
                                            }

                                        }

                                        for (int m = 1; m < 7; m++)
                                        {
                                            List<Calculations> n1n2n3n4n5 = new List<Calculations>();

                                            // The last die is not removed, as no deeper level
                                            // follows. Each m's results go straight into
                                            // possibleNumbers.
                                            if (list.Contains(m))
                                            {
                                                foreach (var item in n1n2n3n4)
                                                {
                                                    if (IsNatural200(item.value, m, CalculationWay.Add))
                                                    {

                                                        n1n2n3n4n5.Add(new Calculations()
                                                        {
                                                            value = item.value + m,
                                                            number1 = item.number1,
                                                            number2 = item.number2,
                                                            number3 = item.number3,
                                                            number4 = item.number4,
                                                            number5 = m,
                                                            calcW1 = item.calcW1,
                                                            calcW2 = item.calcW2,
                                                            calcW3 = item.calcW3,
                                                            calcW4 = CalculationWay.Add,
                                                            maxCalculationStep = 4
                                                        });
                                                    }
                                                    if (IsNatural200(item.value, m, CalculationWay.Sub))
                                                    {
                                                        n1n2n3n4n5.Add(new Calculations()
                                                        {
                                                            value = item.value - m,
                                                            number1 = item.number1,
                                                            number2 = item.number2,
                                                            number3 = item.number3,
                                                            number4 = item.number4,
                                                            number5 = m,
                                                            calcW1 = item.calcW1,
                                                            calcW2 = item.calcW2,
                                                            calcW3 = item.calcW3,
                                                            calcW4 = CalculationWay.Sub,
                                                            maxCalculationStep = 4
                                                        });
                                                    }
                                                    if (IsNatural200(item.value, m, CalculationWay.Mul))
                                                    {
                                                        n1n2n3n4n5.Add(new Calculations()
                                                        {
                                                            value = item.value * m,
                                                            number1 = item.number1,
                                                            number2 = item.number2,
                                                            number3 = item.number3,
                                                            number4 = item.number4,
                                                            number5 = m,
                                                            calcW1 = item.calcW1,
                                                            calcW2 = item.calcW2,
                                                            calcW3 = item.calcW3,
                                                            calcW4 = CalculationWay.Mul,
                                                            maxCalculationStep = 4
                                                        });
                                                    }
                                                    if (IsNatural200(item.value, m, CalculationWay.Div))
                                                    {
                                                        n1n2n3n4n5.Add(new Calculations()
                                                        {
                                                            value = item.value / m,
                                                            number1 = item.number1,
                                                            number2 = item.number2,
                                                            number3 = item.number3,
                                                            number4 = item.number4,
                                                            number5 = m,
                                                            calcW1 = item.calcW1,
                                                            calcW2 = item.calcW2,
                                                            calcW3 = item.calcW3,
                                                            calcW4 = CalculationWay.Div,
                                                            maxCalculationStep = 4
                                                        });
                                                    }
                                                }

                                                possibleNumbers.AddRange(n1n2n3n4n5);
                                            }
                                        }
                                        // Returning l here, and k, j and i below, restores list
                                        // after each branch, so sibling loops again see every die
                                        // not used by their prefix.
                                        list.Add(l);

                                        possibleNumbers.AddRange(n1n2n3n4);
                                    }
                                }
                                list.Add(k);
                                possibleNumbers.AddRange(n1n2n3);
                            }
                        }

                        list.Add(j);
                        possibleNumbers.AddRange(n1n2);
                    }

                }

                list.Add(i);
            }
        }
        watch.Stop();
        // Elapsed time is logged as minutes, seconds and milliseconds.
        Debug.Log("Calculation-Stopped-Watchtime:" + watch.Elapsed.ToString(@"mm\:ss\.fff"));
    }

    /// <summary>
    /// Single-die entries take the die itself as their value, with no operator.
    /// </summary>
    private void AddAllSingles(List<int> list)
    {
        // One entry per die, so equal faces produce duplicate singles. These come first in
        // possibleNumbers, which makes the Play methods prefer a single die.
        foreach (var item in list)
        {
            possibleNumbers.Add(new Calculations()
            {
                maxCalculationStep = 0,
                number1 = item,
                value = item
            });
        }
    }

    /// <summary>
    /// Accepts a step only if its exact result is a whole number from 1 to 200. The result is
    /// computed in float, with true division for Div, and compared with each integer in that range.
    /// So 6/3 = 2 passes, while 7/2 = 3.5, 3 - 3 = 0 and 180 * 2 = 360 fail.
    /// </summary>
    private bool IsNatural200(int a, int b, CalculationWay way)
    {
        float result = 0f;
        switch (way)
        {
            case CalculationWay.Add:
                result = a + b;
                break;
            case CalculationWay.Sub:
                result = a - b;
                break;
            case CalculationWay.Mul:
                result = a * b;
                break;
            case CalculationWay.Div:
                result = (float)a / b;
                break;
        }

        for (int i = 1; i < 201; i++)
        {
            if (result == i) return true;
        }

        return false;
    }

    public IEnumerator ShowAISlogan()
    {
        yield return new WaitForSeconds(3);
        // The text comes from LanguageManager.Instance. The slogan stays up for the 4 s below and
        // is then hidden. The coroutine does not delay the move.
        Slogan.text = LanguageManager.Instance.GetRandomAISlogan();
        SlogenObj.SetActive(true);
        yield return new WaitForSeconds(4);
        SlogenObj.SetActive(false);
    }


    /// <summary>
    /// Finds empty cells that complete four in a line for Players.Players[1], across all three
    /// directions. Returns whether any were found.
    /// </summary>
    private bool IsAICloseToWin()
    {
        winTiles.Clear();

        var width = Players.calc.colCount;
        var height = Players.calc.rowCount;

        CheckForHorizontalWinChance(width, height, Players.Players[1], winTiles);
        CheckForVerticalWinChance(width, height, Players.Players[1], winTiles);
        CheckForDiagonalWinChance(width, height, Players.Players[1], winTiles);

        if (winTiles.Count > 0) return true;
        return false;
    }

    /// <summary>
    /// Runs the same three checks for Players.Players[1].Opponent, and logs each found cell's
    /// number.
    /// </summary>
    private bool IsOpponentCloseToWin()
    {
        OpponentTiles.Clear();

        var width = Players.calc.colCount;
        var height = Players.calc.rowCount;

        CheckForHorizontalWinChance(width, height, Players.Players[1].Opponent, OpponentTiles);
        CheckForVerticalWinChance(width, height, Players.Players[1].Opponent, OpponentTiles);
        CheckForDiagonalWinChance(width, height, Players.Players[1].Opponent, OpponentTiles);

        if (OpponentTiles.Count > 0)
        {
            foreach (var item in OpponentTiles)
            {
                Debug.Log($"WinningTile: {item.tileData._number}");
            }

        }

        if (OpponentTiles.Count > 0) return true;
        return false;
    }



    /// <summary>
    /// Each four-cell window holding three own cells and one empty cell adds the empty one,
    /// whatever its position. For example, own, own, empty, own adds x + 2. A cell in two such
    /// windows is added twice.
    /// </summary>
    void CheckForHorizontalWinChance(int width, int height, Player player, List<Tile> list)
    {
        for (int x = 0; x < width - 3; x++)
        {
            for (int y = 0; y < height; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y].player == player && field.tiles[x + 2, y].player == player && field.tiles[x + 3, y].player == null)
                {
                    list.Add(field.tiles[x + 3, y]);
                }
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y].player == player && field.tiles[x + 2, y].player == null && field.tiles[x + 3, y].player == player)
                {
                    list.Add(field.tiles[x + 2, y]);
                }
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y].player == null && field.tiles[x + 2, y].player == player && field.tiles[x + 3, y].player == player)
                {
                    list.Add(field.tiles[x + 1, y]);
                }
                if (field.tiles[x, y].player == null && field.tiles[x + 1, y].player == player && field.tiles[x + 2, y].player == player && field.tiles[x + 3, y].player == player)
                {
                    list.Add(field.tiles[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// Same four patterns along y. y stops at height - 4 so that y + 3 stays on the board.
    /// </summary>
    void CheckForVerticalWinChance(int width, int height, Player player, List<Tile> list)
    {
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height - 3; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x, (y + 1)].player == player && field.tiles[x, (y + 2)].player == player && field.tiles[x, (y + 3)].player == null)
                {
                    list.Add(field.tiles[x, (y + 3)]);
                }
                if (field.tiles[x, y].player == player && field.tiles[x, (y + 1)].player == player && field.tiles[x, (y + 2)].player == null && field.tiles[x, (y + 3)].player == player)
                {
                    list.Add(field.tiles[x, (y + 2)]);
                }
                if (field.tiles[x, y].player == player && field.tiles[x, (y + 1)].player == null && field.tiles[x, (y + 2)].player == player && field.tiles[x, (y + 3)].player == player)
                {
                    list.Add(field.tiles[x, (y + 1)]);
                }
                if (field.tiles[x, y].player == null && field.tiles[x, (y + 1)].player == player && field.tiles[x, (y + 2)].player == player && field.tiles[x, (y + 3)].player == player)
                {
                    list.Add(field.tiles[x, y]);
                }
            }
        }
    }

    /// <summary>
    /// Checks the rising window (x,y) to (x+3,y+3) and the falling window (x,y+3) to (x+3,y) for
    /// three own cells and one empty cell, adding the empty one. The loops stop at width - 4 and
    /// height - 4.
    /// </summary>
    void CheckForDiagonalWinChance(int width, int height, Player player, List<Tile> list)
    {
        for (int x = 0; x < width - 3; x++)
        {
            for (int y = 0; y < height - 3; y++)
            {
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y + 1].player == player && field.tiles[x + 2, y + 2].player == player && field.tiles[x + 3, y + 3].player == null)
                {
                    list.Add(field.tiles[x + 3, y + 3]);
                }
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y + 1].player == player && field.tiles[x + 2, y + 2].player == null && field.tiles[x + 3, y + 3].player == player)
                {
                    list.Add(field.tiles[x + 2, y + 2]);
                }
                if (field.tiles[x, y].player == player && field.tiles[x + 1, y + 1].player == null && field.tiles[x + 2, y + 2].player == player && field.tiles[x + 3, y + 3].player == player)
                {
                    list.Add(field.tiles[x + 1, y + 1]);
                }
                if (field.tiles[x, y].player == null && field.tiles[x + 1, y + 1].player == player && field.tiles[x + 2, y + 2].player == player && field.tiles[x + 3, y + 3].player == player)
                {
                    list.Add(field.tiles[x, y]);
                }




                // Falling diagonal: the same four patterns on (x,y+3), (x+1,y+2), (x+2,y+1) and
                // (x+3,y).
                if (field.tiles[x, y + 3].player == player && field.tiles[x + 1, y + 2].player == player && field.tiles[x + 2, y + 1].player == player && field.tiles[x + 3, y + 0].player == null)
                {
                    list.Add(field.tiles[x + 3, y + 0]);
                }
                if (field.tiles[x, y + 3].player == player && field.tiles[x + 1, y + 2].player == player && field.tiles[x + 2, y + 1].player == null && field.tiles[x + 3, y + 0].player == player)
                {
                    list.Add(field.tiles[x + 2, y + 1]);
                }
                if (field.tiles[x, y + 3].player == player && field.tiles[x + 1, y + 2].player == null && field.tiles[x + 2, y + 1].player == player && field.tiles[x + 3, y + 0].player == player)
                {
                    list.Add(field.tiles[x + 1, y + 2]);
                }
                if (field.tiles[x, y + 3].player == null && field.tiles[x + 1, y + 2].player == player && field.tiles[x + 2, y + 1].player == player && field.tiles[x + 3, y + 0].player == player)
                {
                    list.Add(field.tiles[x, y + 3]);
                }
            }
        }
    }
}
