/*
 * Runs the arithmetic side of a four-in-a-row game. Dice clicks and operator buttons build a
 * running value in _factor1, ApplyCalculatedNumberToField claims the first free tile that matches
 * that value for the current player, and CheckForRoundEnd then looks for four of that player's
 * tiles in a line. A human turn goes through useThisDice, the SetCalcTypeTo methods and then
 * ApplyCalculatedNumberToField, and resetMechanics clears the shared operand, operator and
 * appliedDice state after each claim, reset or reroll. An AI turn uses the separate AI_Value and
 * AI_calc_Type fields through AI_Start_Calculating, AI_Set_Calculation, AI_Pick_Dice and
 * AI_Use_Number. StartGame must run first, because StartNewDiceRoll does nothing until
 * IsGameRunning is true.
 */
using System.Collections;
using System.Collections.Generic;
using static Enums;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parameterless void delegate type declared at global scope, outside the MathManiac.FourWins
/// namespace.
/// </summary>
public delegate void LifeHasVanishedNotify();

namespace MathManiac.FourWins
{
    /// <summary>
    /// Unity component that owns the per-turn calculation state; each FourWinsDice finds it by the
    /// object name CalculationModule and registers itself through AddDieToList.
    /// </summary>
    public class FourWinsCalculation : MonoBehaviour
    {
        /// <summary>
        /// Source of the current player (ActualPlayer), the score and win counting, the game mode
        /// and player changes.
        /// </summary>
        public PlayersController Players;
        public CalculationNumber calcNumber;                    // Link to the Calculation Module UI
        public TileField tileField;                             // Link to the Tile Field Object to get the data
        public FourWinsDice[] dice;                             // Link to a diceroll
        public int rowCount, colCount;                          // Information for the numbers of Rows and Columns

        // shared database
        private CalculationType? calcType = null;                     // Tells if it is either addition, subtraction, multiplication or division
        private int _factor1;                                   // First number
        private int _factor2;                                   // Second number, if there is one (can be vacant if only a number is used for calculation. Then -> none
        private int _winCount;                                  // Counts the number of wins for the current player
        bool _isInitialized;                                    // Check if the Start() method was called already to avoid the first caller to get an empty reference

        public int maxNumber, minNumber;                        // Important for changing minium- and maximum-number depending on difficulty

        private readonly List<FourWinsDice> appliedDice = new List<FourWinsDice>();  // Saves all rolled dice. needed for deleting and resetting
        /// <summary>
        /// Die that started the current expression; set when a first operand is chosen and nulled
        /// by resetMechanics.
        /// </summary>
        FourWinsDice lastUsedDie;
        /// <summary>
        /// Filled by each die's Awake through AddDieToList; reset and reroll walk this list, while
        /// the dice array is used for hiding and for AI picks.
        /// </summary>
        List<FourWinsDice> dices = new List<FourWinsDice>();

        /// <summary>
        /// Read in pairs per button: the even index is the normal sprite and the odd index the
        /// selected one (0/1 plus, 2/3 minus, 4/5 multiply, 6/7 divide), so at least 8 entries are
        /// needed.
        /// </summary>
        public Sprite[] CalculationSprites;                     // Sprites from Calculations for hover- and button-down-motions

        // helper variables
        private int clearedTiles;                               // Counts the tiles cleared and resets when the whole field is cleared

        public bool IsPlayer2AI { get; internal set; }
        bool HasJustStarted = false;
        /// <summary>
        /// Gates die clicks in FourWinsDice.OnMouseUp and every StartNewDiceRoll; it becomes true
        /// at the end of StartGame and false when CheckForGameEnd reports the end.
        /// </summary>
        public bool IsGameRunning = false;
        /// <summary>
        /// Panel shown by CancelGame and hidden by CancelExit.
        /// </summary>
        public RectTransform exitPanel;
        
        /// <summary>
        /// Starts a new game and shuffling the tiles and resetting the dice
        /// </summary>
        public void StartGame()
        {
            // The operator is cleared first, then the dice are hidden and the tiles are built and
            // reshuffled. IsGameRunning is set last, so no dice are rolled here and they stay
            // hidden until a later StartNewDiceRoll.
            calcType = null;
            InitialSetupOnNewGame();
            tileField.BuildTiles(colCount, rowCount, minNumber, maxNumber);     
            HasJustStarted = true;
            StartNewRound();
            IsGameRunning = true;
        }

        /// <summary>
        /// Only reshuffles the existing tiles with the current size and number range; dice and
        /// clearedTiles are left as they are.
        /// </summary>
        void StartNewRound()
        {
            tileField.ReshuffleTiles(colCount, rowCount, minNumber, maxNumber);
        }

        void InitialSetupOnNewGame()
        {
            HideAllDiceAtTheBeginning();
        }

        void HideAllDiceAtTheBeginning()
        {
            // Uses the serialized dice array, not the registered dices list.
            foreach (var oneDie in dice)
                oneDie.gameObject.SetActive(false);
        }

        /// <summary>
        /// Evaluates which calculation type is currently selected and sets the number calculation result
        /// </summary>
        /// <param name="dice">DiceObject which is clicked</param>
        /// <param name="numberOfDice">Dice-Number, which can be calculated</param>
        public void useThisDice(FourWinsDice dice, int numberOfDice)
        {
            // During an AI turn, a clicked die is handed back: SetActiveAgain without force shows
            // it again only if it is enabled by settings and not yet used.
            if (Players.ActualPlayer.IsAI)
            {
                dice.SetActiveAgain();
                return;
            }

            // With no operator selected, the clicked die becomes a fresh first operand. Example:
            // picking 4 and then 2 with no operator shows the 4 die again and sets the value to 2.
            if (calcType == null)
            {
                if (lastUsedDie != null) // remove false dice from play dice, and reactivate them
                {
                    // Returns every pending die to play; dice already committed to a claimed tile
                    // keep hasAlreadyBeenUsed and stay hidden.
                    foreach (var dies in appliedDice)
                        dies.SetActiveAgain();
                    appliedDice.Remove(lastUsedDie);
                }
                appliedDice.Clear();
                lastUsedDie = dice;
                appliedDice.Add(dice);
                _factor1 = numberOfDice;
                calcNumber.SetCalculationResult(_factor1);
                if (!Application.isEditor)
                    GlobalManager.SoundManager.PlayUseDie();
            }
            else
            {
                // calcType is not cleared after an operation, so further dice keep applying the
                // same operator: 3, plus, 4 gives 7, and a further 2 gives 9.
                appliedDice.Add(dice);
                _factor2 = numberOfDice;

                switch (calcType)
                {
                    case CalculationType.addition: _factor1 = add(_factor1, _factor2); if (!Application.isEditor) { GlobalManager.SoundManager.PlayUseDie(); } break;
                    case CalculationType.subtraction:
                        // A result below zero rejects the die: 3 minus 5 would be -2, so the die
                        // is force-shown, dropped from appliedDice and _factor1 stays 3.
                        if (sub(_factor1, _factor2) < 0)
                        {
                            dice.SetActiveAgain(true);
                            appliedDice.Remove(dice);
                            GlobalManager.SoundManager.PlayNegative();
                            return;
                        }
                        _factor1 = sub(_factor1, _factor2);
                        if (!Application.isEditor) { GlobalManager.SoundManager.PlayUseDie(); }
                        break;
                    case CalculationType.multiplication: _factor1 = mul(_factor1, _factor2); if (!Application.isEditor) { GlobalManager.SoundManager.PlayUseDie(); } break;
                    case CalculationType.division:
                        // Die values come from Random.Range(1, 7), so _factor2 is 1 to 6. Only
                        // exact quotients are allowed: 12 and 5 leaves remainder 2 and is
                        // rejected, while 12 and 4 gives 3.
                        if (_factor1 % _factor2 != 0)
                        {
                            dice.SetActiveAgain(true);
                            appliedDice.Remove(dice);
                            if (!Application.isEditor)
                                GlobalManager.SoundManager.PlayNegative();
                            return; // if it can't be divided
                        }
                        _factor1 = div(_factor1, _factor2);
                        if (!Application.isEditor) { GlobalManager.SoundManager.PlayUseDie(); }
                        break;
                    default: break;
                }
                // Runs only after an accepted operation; a rejected die has already returned, so
                // the display keeps the previous value.
                calcNumber.SetCalculationResult(_factor1);
            }
        }

        /// <summary>
        /// Plain int helpers shared by the human and AI paths; div truncates toward zero, and the
        /// human path checks the remainder before calling it.
        /// </summary>
        int add(int a, int b) { return a + b; }
        int sub(int a, int b) { return a - b; }
        int mul(int a, int b) { return a * b; }
        int div(int a, int b) { return a / b; }

        // selecting calculation type and shows the icon properly
        public void SetCalcTypeToAdd()
        {
            // Only the addition button ignores presses during an AI turn.
            if (Players.ActualPlayer.IsAI) return;
            // Pressing the selected operator again clears it, and with no die applied yet no
            // operator can be chosen, because there is no first operand.
            if (calcType == CalculationType.addition || appliedDice.Count == 0)
            {
                calcType = null;
                applyVisualDiceEffects();
                return;
            }
            calcType = CalculationType.addition;
            applyVisualDiceEffects();
        }
        public void SetCalcTypeToSub()
        {
            if (calcType == CalculationType.subtraction || appliedDice.Count == 0)
                calcType = null;
            else
                calcType = CalculationType.subtraction;
            applyVisualDiceEffects();
        }
        public void SetCalcTypeToMul()
        {
            if (calcType == CalculationType.multiplication || appliedDice.Count == 0)
                calcType = null;
            else
                calcType = CalculationType.multiplication;
            applyVisualDiceEffects();
        }
        public void SetCalcTypeToDiv()
        {
            if (calcType == CalculationType.division || appliedDice.Count == 0)
                calcType = null;
            else
                calcType = CalculationType.division;

            applyVisualDiceEffects();
        }
        
        /// <summary>
        /// Looks up the four buttons by object name on every call and shows the selected sprite
        /// only for the operator that matches calcType; null or none shows all four as unselected.
        /// </summary>
        void applyVisualDiceEffects()
        {
            // Plus Button
            if (calcType == CalculationType.addition)
                GameObject.Find("Plus").GetComponent<Image>().sprite = CalculationSprites[1];
            else GameObject.Find("Plus").GetComponent<Image>().sprite = CalculationSprites[0];
            // Minus Button
            if (calcType == CalculationType.subtraction)
                GameObject.Find("Minus").GetComponent<Image>().sprite = CalculationSprites[3];
            else GameObject.Find("Minus").GetComponent<Image>().sprite = CalculationSprites[2];
            // Multiply Button
            if (calcType == CalculationType.multiplication)
                GameObject.Find("Multiply").GetComponent<Image>().sprite = CalculationSprites[5];
            else GameObject.Find("Multiply").GetComponent<Image>().sprite = CalculationSprites[4];
            // Divide Button
            if (calcType == CalculationType.division)
                GameObject.Find("Divide").GetComponent<Image>().sprite = CalculationSprites[7];
            else GameObject.Find("Divide").GetComponent<Image>().sprite = CalculationSprites[6];
        }

        /// <summary>
        /// Evaluates if _factor1 can be applied to any tile in the Tile Field Object and applies it according to turn-rules
        /// </summary>
        public void ApplyCalculatedNumberToField()
        {
            // Tile-Falls
            var firstDimensionUpperBound = tileField.tiles.GetUpperBound(0);
            // The scan goes over the first index in the outer loop and the second in the inner
            // loop, so the first match in that order is the tile that gets claimed.
            var secondDimensionUpperBound = tileField.tiles.GetUpperBound(1);
            // The scan ends at the first claim, since resetMechanics sets _factor1 to 0.
            for (var i = tileField.tiles.GetLowerBound(0); i <= firstDimensionUpperBound; i++)
            {
                for (var j = tileField.tiles.GetLowerBound(1); j <= secondDimensionUpperBound; j++)
                {
                    // CheckNumbers(_factor1) decides whether the tile carries the current value.
                    var tmpTile = tileField.tiles[i, j];
                    // Scenario 1: Tile not blured && contains number
                    if (!tmpTile.tileData.isBlured && tmpTile.CheckNumbers(_factor1))
                    {
                        // The claim goes to the current player; the whole line check later
                        // compares tile.player with Players.ActualPlayer.
                        tmpTile.BlurThisTile(Players.ActualPlayer);
                        if (!Application.isEditor) { GlobalManager.SoundManager.PlayWipeTileAway(); }
                        Players.AddScore(_factor1);
                        // Dice are marked used before the list is cleared, so later non-forced
                        // SetActiveAgain calls, as in ResetAllDice, keep them hidden until the
                        // next reroll.
                        foreach (var dice in appliedDice)
                            dice.hasAlreadyBeenUsed = true;
                        appliedDice.Clear(); // removes the used dice 
                        resetMechanics();
                        // Counted before CheckForRoundEnd so the full-field check includes this
                        // tile.
                        clearedTiles++;                     // If Players successfully should apply a number to the field, just call this line of code
                        CheckForRoundEnd();
                        return;
                    }
                    // Scenario 2: Tile blured && contains number
                    else if (tmpTile.tileData.isBlured && tmpTile.CheckNumbers(_factor1))
                    {
                        // Plays once for each already claimed matching tile that the scan passes
                        // before any claim; the scan continues after it.
                        if (!Application.isEditor) { GlobalManager.SoundManager.PlayNegative(); }
                    }
                }
            }
            // Scenario 3: Tile not within number range 
            if (_factor1 > maxNumber)
            {
                // Without a match nothing is reset, so the value and its dice stay pending and the
                // player can keep calculating.
                if (!Application.isEditor) { GlobalManager.SoundManager.PlayNegative(); }
            }
        }

        /// <summary>
        /// Call this function to check if either horizontal, vertical or diagonal there is a tile-collection. If yes, the winning
        /// tiles get hidden and rewared to the playing player. If rewarded, a new round starts with a new dice roll.
        /// </summary>
        void CheckForRoundEnd()
        {

            List<Tile> tileWinningList;
            // Only the current player's tiles are tested, so a line can complete only for the
            // player who just claimed.
            bool isRoundEnd = TryIsRoundEnd(out tileWinningList);
            if (isRoundEnd)
            {
                Debug.Log("4 in a row!!!");
                Players.AddWin();
                // Once the game has ended, the winning animation is skipped; with IsGameRunning
                // false, any later StartNewDiceRoll does nothing.
                if (Players.CheckForGameEnd(_winCount))
                {
                    IsGameRunning = false;
                }
                else
                {
                    // The blink runs as a coroutine, so the method carries on and returns before
                    // the new round begins.
                    StartCoroutine(ShowWinningAndStartNewTurn(tileWinningList));
                }
            }
            Debug.Log($"{clearedTiles} tiles cleared - min*max={rowCount * colCount}");
            Debug.Log(clearedTiles == rowCount * colCount);

            // Example: with 6 rows and 7 columns the field resets after the 42nd claimed tile, and
            // the counter starts again at 0.
            if (clearedTiles == rowCount * colCount)
            {
                clearedTiles = 0;
                tileField.ReshuffleTiles(colCount, rowCount, minNumber, maxNumber);
                StartNewRound();
                StartNewDiceRoll();
            }

            // After a four-in-a-row the coroutine does the player change, so it is skipped here.
            if (isRoundEnd) return;
            // this ensures that there wont be a player change when won and animation is playing
            if (Players.GameMode == SettingsController.PlayMode.OnePerRound)
                Players.ChangePlayer();
        }

        /// <summary>
        /// Each pass toggles the winning tiles, waits 0.3 s and adds 0.4 to time, so time checks 0,
        /// 0.4 through 2.8 and the loop runs 8 passes, about 2.4 s of blinking. The tiles are then
        /// forced visible, whatever state the toggling left them in.
        /// </summary>
        IEnumerator ShowWinningAndStartNewTurn(List<Tile> tileList)
        {
            float time = 0;
            GlobalManager.SoundManager.PlayBoardCleared();
            while (time < 3.0f)
            {
                foreach (var tile in tileList)
                {
                    tile.gameObject.SetActive(!tile.gameObject.activeSelf);
                }
                yield return new WaitForSeconds(0.3f);
                time += 0.4f;
            }

            foreach (var tile in tileList)
            {
                tile.gameObject.SetActive(true);
            }
            // Waits one more frame after the tiles are shown before reshuffling and rerolling.
            yield return new WaitForEndOfFrame();
            StartNewRound();
            StartNewDiceRoll();
            // The player changes here in every game mode, not only OnePerRound, and only after
            // the blinking has finished.
            Players.ChangePlayer();
        }

        /// <summary>
        /// Called from each die's Awake, so the list holds every die that has woken; nothing here
        /// removes entries.
        /// </summary>
        public void AddDieToList(FourWinsDice dice)
        {
            dices.Add(dice);
        }

        public void ResetAllDice()
        {
            // Without force, dice already committed to a claimed tile or disabled by settings stay
            // hidden; only pending dice come back.
            foreach (var dice in dices)
            {
                dice.SetActiveAgain();
            }
            if (!Application.isEditor)
                GlobalManager.SoundManager.PlayResetDice();
            resetMechanics();
        }

        /// <summary>
        /// Public and also called after each claim, reset and reroll; it zeroes the display and
        /// both operands, clears the operator and its sprites, and forgets the pending dice.
        /// </summary>
        public void resetMechanics()
        {
            calcNumber.SetCalculationResult(0);
            _factor1 = 0;
            _factor2 = 0;
            calcType = null;
            applyVisualDiceEffects();
            lastUsedDie = null;
            appliedDice.Clear();
        }

        public void StartNewDiceRoll(bool newRound = false)
        {
            // Does nothing before StartGame or after the game has ended.
            if(IsGameRunning)
            {
                foreach(var dice in dices)
                {
                    // Must be set before NewDiceRoll, because SetActiveAgain returns early for a
                    // die not enabled by settings, which would leave it hidden after the reroll.
                    dice.isEnabledBySettings = true;
                    dice.NewDiceRoll();
                }
                if (!Application.isEditor)
                    GlobalManager.SoundManager.PlayRerollDice();
                resetMechanics();
            }
        }

        /// <summary>
        /// Checks vertical, then horizontal, then diagonal, and reports only the first line found,
        /// even if several are complete.
        /// </summary>
        bool TryIsRoundEnd(out List<Tile> tileWinningList)
        {
            if (CheckVertical(out var tileList))
            {
                tileWinningList = tileList;
                return true;
            }
            if (CheckHorizontal(out tileList))
            {
                tileWinningList = tileList;
                return true;
            }
            if (CheckDiagonal(out tileList))
            {
                tileWinningList = tileList;
                return true;
            }
            tileWinningList = null;
            return false;
        }

        bool CheckDiagonal(out List<Tile> tileList)
        {
            // Start indices stop 3 short of each length so i+3 and j+3 stay in bounds; a 5 by 5
            // grid tests starts 0 and 1 on each axis. With fewer than 4 entries along either axis,
            // no diagonal is checked. antiDiagonal runs the other way across the same 4 by 4 block.
            for (var i = 0; i < tileField.tiles.GetLength(0) - 3; i++)
            {
                for (var j = 0; j < tileField.tiles.GetLength(1) - 3; j++)
                {
                    // Both directions are worked out for each start; if both hold in the same
                    // block, the main diagonal is reported.
                    bool diagonal = tileField.tiles[i, j].player == Players.ActualPlayer &&
                        tileField.tiles[i + 1, j + 1].player == Players.ActualPlayer &&
                        tileField.tiles[i + 2, j + 2].player == Players.ActualPlayer &&
                        tileField.tiles[i + 3, j + 3].player == Players.ActualPlayer;

                    bool antiDiagonal = tileField.tiles[i, j + 3].player == Players.ActualPlayer &&
                                     tileField.tiles[i + 1, j + 2].player == Players.ActualPlayer &&
                                     tileField.tiles[i + 2, j + 1].player == Players.ActualPlayer &&
                                     tileField.tiles[i + 3, j].player == Players.ActualPlayer;
                    if (diagonal)
                    {
                        tileList = new List<Tile>
                        {
                            tileField.tiles[i, j],
                            tileField.tiles[i+1, j+1],
                            tileField.tiles[i+2, j+2],
                            tileField.tiles[i+3, j+3]
                        };
                    }
                    else if (antiDiagonal)
                    {
                        tileList = new List<Tile>
                        {
                            tileField.tiles[i, j+3],
                            tileField.tiles[i+1, j+2],
                            tileField.tiles[i+2, j+1],
                            tileField.tiles[i+3, j]
                        };
                    }
                    else continue;
                    return true;
                }
            }
            tileList = null;
            return false;
        }

        /// <summary>
        /// Looks for four in a row along the second index: for each first index i, starts j from 0
        /// to GetLength(1) - 4. A second dimension shorter than 4 gives no checks.
        /// </summary>
        bool CheckVertical(out List<Tile> tileList)
        {
            for (var i = 0; i < tileField.tiles.GetLength(0); i++)
            {
                for (var j = 0; j < tileField.tiles.GetLength(1) - 3; j++)
                {
                    if (tileField.tiles[i, j].player == Players.ActualPlayer &&
                        tileField.tiles[i, j + 1].player == Players.ActualPlayer &&
                        tileField.tiles[i, j + 2].player == Players.ActualPlayer &&
                        tileField.tiles[i, j + 3].player == Players.ActualPlayer)
                    {
                        tileList = new List<Tile>
                        {
                            tileField.tiles[i, j],
                            tileField.tiles[i, j+1],
                            tileField.tiles[i, j+2],
                            tileField.tiles[i, j+3],
                        };
                        return true;
                    } 
                }
            }
            tileList = null;
            return false;
        }

        /// <summary>
        /// The mirror of CheckVertical: four in a row along the first index, with the loop
        /// variables swapped so i walks the second dimension and j the first.
        /// </summary>
        bool CheckHorizontal(out List<Tile> tileList)
        {
            for (var i = 0; i < tileField.tiles.GetLength(1); i++)
            {
                for (var j = 0; j < tileField.tiles.GetLength(0) - 3; j++)
                {
                    if (tileField.tiles[j, i].player == Players.ActualPlayer &&
                        tileField.tiles[j + 1, i].player == Players.ActualPlayer &&
                        tileField.tiles[j + 2, i].player == Players.ActualPlayer &&
                        tileField.tiles[j + 3, i].player == Players.ActualPlayer)
                    {
                        tileList = new List<Tile>
                        {
                            tileField.tiles[j, i],
                            tileField.tiles[j+1, i],
                            tileField.tiles[j+2, i],
                            tileField.tiles[j+3, i],
                        };
                        return true;
                    }
                }
            }
            tileList = null;
            return false;
        }

        /// <summary>
        /// Empty per-frame hook; no work is done here each frame.
        /// </summary>
        void Update()
        {

        }

        /// <summary>
        /// Only shows the exit panel; IsGameRunning and all turn state stay unchanged.
        /// </summary>
        public void CancelGame()
        {
            exitPanel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only hides the exit panel, so the game resumes as it was.
        /// </summary>
        public void CancelExit()
        {
            exitPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// AI turn state, kept apart from calcType and _factor1 so that an AI turn does not
        /// overwrite the human path's operands.
        /// </summary>
        Enums.CalculationType AI_calc_Type = Enums.CalculationType.none;


        private int AI_Value;

        /// <summary>
        /// Resets the AI value and operator before an AI turn builds a new value.
        /// </summary>
        internal void AI_Start_Calculating()
        {
            AI_Value = 0;
            AI_calc_Type = Enums.CalculationType.none;
        }

        /// <summary>
        /// Maps the AI's CalculationWay onto CalculationType and copies it into calcType, so the
        /// operator buttons highlight the AI's choice.
        /// </summary>
        internal void AI_Set_Calculation(FourWinsAIController.CalculationWay calcWay)
        {
            Debug.Log($"SetCalculation to {calcWay}");
            switch (calcWay)
            {
                case FourWinsAIController.CalculationWay.Add: AI_calc_Type = Enums.CalculationType.addition; break;
                case FourWinsAIController.CalculationWay.Sub: AI_calc_Type = Enums.CalculationType.subtraction; break;
                case FourWinsAIController.CalculationWay.Mul: AI_calc_Type = Enums.CalculationType.multiplication; break;
                case FourWinsAIController.CalculationWay.Div: AI_calc_Type = Enums.CalculationType.division; break;
                case FourWinsAIController.CalculationWay.none: AI_calc_Type = Enums.CalculationType.none; break;
            }
            calcType = AI_calc_Type;
            applyVisualDiceEffects();
        }


        internal void AI_Pick_Dice(int number1)
        {
            // With no operator set, the first enabled die showing number1 becomes the starting
            // value. If no enabled die matches, nothing changes.
            if (AI_calc_Type == Enums.CalculationType.none)
            {
                foreach (var die in dice)
                {
                    // die.enabled is false after OnMouseUp or AI_Use_The_Die and true again after
                    // SetActiveAgain or NewDiceRoll, so a die is never picked twice.
                    if (die.actualDiceRoll == number1)
                        if (die.enabled)
                        {
                            Debug.Log($"PickNumber: {number1}");
                            die.AI_Use_The_Die();
                            AI_Value = number1;
                            calcNumber.SetCalculationResult(number1);
                            return;
                        }
                }
                return;
            }
            foreach (var die in dice)
            {
                if (die.actualDiceRoll == number1)
                {
                    if (die.enabled)
                    {
                        die.AI_Use_The_Die();
                        Debug.Log($"AI_Value:{AI_Value}, Number1:{number1}");
                        // Example: AI_Value 5 with multiplication and a die of 3 gives 15. Results
                        // are used as they come: subtraction can go below zero, and division
                        // truncates, so 7 and 2 give 3.
                        int ergebnis = AI_Calculating(AI_Value, number1);
                        Debug.Log($"calculated: {ergebnis} with {AI_calc_Type}");
                        AI_Value = ergebnis;
                        
                        calcNumber.SetCalculationResult(AI_Value);
                        // Resets the operator to none, so the next pick starts a fresh value
                        // unless AI_Set_Calculation is called again first.
                        AI_Set_Calculation(FourWinsAIController.CalculationWay.none);
                        return;
                    }
                }
            }
            return;
        }

        /// <summary>
        /// Returns 0 for none or any other value that is not one of the four operations.
        /// </summary>
        private int AI_Calculating(int a, int b)
        {
            switch (AI_calc_Type)
            {
                case Enums.CalculationType.addition: return add(a,b);
                case Enums.CalculationType.subtraction: return sub(a,b);
                case Enums.CalculationType.multiplication: return mul(a,b);
                case Enums.CalculationType.division: return div(a,b);
                default: return 0;
            }
        }

        /// <summary>
        /// Claims the given tile directly and scores that tile's own _number rather than AI_Value;
        /// dice and resetMechanics are not touched here, and the round end check then runs as it
        /// does for a human claim.
        /// </summary>
        internal void AI_Use_Number(Tile tile)
        {
            tile.BlurThisTile(Players.ActualPlayer);
            Players.AddScore(tile.tileData._number);
            clearedTiles++;
            CheckForRoundEnd();
        }
    }
}
