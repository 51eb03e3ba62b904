using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives one game scene: turns dice clicks and operator buttons into a running result, clears
/// matching tiles, and tracks lives, rolls, score and board clears.
/// </summary>
public class Calculations : MonoBehaviour
{
    [Header("GameObjects")]
    public GameObject diceRollButton;

    [Space(10f)]

    [Header("Controller")]
    public ScoreBoardController scoreboard;
    public LifesLeftController lifesLeftController;
    public DiceRollsLeftController diceRollsLeftController;

    [Header("Classes")]
    public CalculationNumber calcNumber;
    public TileField tileField;
    public GameObject TimerObj;

    [Header("Sprites")]
    public Sprite[] borderedButtonsSprites;
    /*
		0 = Plus normal
		1 = Plus bordered
		2 = Minus normal
		3 = Minus bordered
		4 = Multiply normal
		5 = Multiply bordered
		6 = Divide normal
		7 = Divide bordered
		 */

    private List<Dice> dices = new List<Dice>();
    public Dice[] dice;
    public Lifes lifes;

    public int rowAndColCount;
    /// <summary>
    /// A null value means no operator is selected, so the next die clicked starts a new result
    /// instead of being combined.
    /// </summary>
    private Enums.CalculationType? calcType;

    /// <summary>
    /// Holds the dice that make up the current result, and they are marked used only when that
    /// result clears a tile.
    /// </summary>
    private readonly List<Dice> appliedDice = new List<Dice>();
    private int factor1;
    private int factor2;

    private int numberOfDice;
    private int InitNumberOfDiceRolls;
    private int numberOfDiceRolls;

    private int scores;
    private int highestScore;
    private int boardScore;
    private int boardsCleared;
    private int tilesCleared;
    private int diceRolled;

    private bool isInitialize;
    public GameTimeController timerController;

    private Dice lastUsedDie;
    private bool HasJustStarted;
    private bool HasRoundBeenWon;
    public RectTransform exitPanel;
    public bool IsGameRunning;
    private bool initialState;
    private float initialTime;

    public Text TimerText;

	// Use this for initialization
	void Start ()
	{
        // The timer handler is subscribed before the first manual UpdateTimer call and before the
        // timer starts, so the label already shows the full time during the timer's start delay.
        if (GlobalManager.isTimeChallenge)
        {
            TimerObj.SetActive(true);
            timerController.SecondPassed += UpdateTimer;
            this.UpdateTimer(this, new GameTimeEventArgs { hasTimerFinished = false});
            timerController.RunTimer();
        }
        else
        {
            TimerObj.SetActive(false);
        }
        
            calcType = null;


		// A resumed game restores its own tiles and dice and returns early, so BuildTiles and
		// StartNewRound never run and the saved board is not reshuffled.
		if (GlobalManager.IsSaveGameUsed && GlobalManager.LoadActualGame() != null)
		{
		    var save = GlobalManager.LoadActualGame();
            InitialSetupOnResumeGame(save);
			// Subscribed after InitialSetupOnResumeGame, because that method replaces lifes with a
			// new instance and a handler on the old one would never fire.
			lifes.LifeHasVanished += EndTheGame;

			// Clearing the flag means that reloading this scene starts a new game unless the flag
			// is set again.
			GlobalManager.IsSaveGameUsed = false;
			return;
		}

		InitialSetupOnNewGame();
	    lifes.LifeHasVanished += EndTheGame;
        tileField.BuildTiles(rowAndColCount);
        updateDiceRollsLeft();
		StartNewRound();
	}	

    /// <summary>
    /// Initial-Setup of variables if the game has never been started by the player whatsoever.
    /// </summary>
	private void InitialSetupOnNewGame()
	{
	    // HasJustStarted blocks StartNewDiceRoll until StartTheGame and the FixedUpdate delay
	    // clear it.
	    HasJustStarted = true;
        IsGameRunning = false;
	    isInitialize = true;
	    highestScore = 0;
	    scores = 0;
	    boardsCleared = 0;
	    tilesCleared = 0;
        diceRolled = 0;
        boardScore = 0;
	    numberOfDice = GlobalManager.gameSetting.DiceCount;
	    lifes = new Lifes(lifesLeftController, GlobalManager.gameSetting.LifeCount);
	    rowAndColCount = GlobalManager.gameSetting.TileCount;
        InitNumberOfDiceRolls = GlobalManager.gameSetting.DiceRollCount;
	    numberOfDiceRolls = InitNumberOfDiceRolls;
	    HideAllDiceAtTheBeginning();
	}

    /// <summary>
    /// Setup of variables if the game hast already been played and restored.
    /// </summary>
    /// <param name="save">SaveGameData object which contains all game-essential data to revert back to the save snapshot.</param>
	private void InitialSetupOnResumeGame(SaveGameData save)
	{
		HasJustStarted = false;
		IsGameRunning = true;
	    isInitialize = false;
        lifes = new Lifes(lifesLeftController, save.Lifes);
        highestScore = save.HighestSinglePoints;
        scores = save.Score;
        boardsCleared = save.BoardsCleared;
        tilesCleared = save.TilesEliminated;
        diceRolled = save.DiceRolled;
		// The save holds no running board score, so it is summed from the saved board's cleared
		// tiles, each of which scored its own number.
		boardScore = save.tileArray.Where(tile => tile.isBlured).Sum(tile => tile._number);
		numberOfDice = save.GetDiceCounts();
		numberOfDiceRolls = save.DiceRollsLeft;
		InitNumberOfDiceRolls = save.GetInitNumbersOfDiceRolls();
		rowAndColCount = save.GetRowAndColCount();
		HideUsedDice(save);
        OnResumeBuildTileField(save);
		RenderScorePointsToBoard(scores);
        updateDiceRollsLeft();
	}

    /// <summary>
    /// Hides all possible dice at the beginning of a game.
    /// </summary>
    private void HideAllDiceAtTheBeginning()
	{
		for (int i = 0; i < dice.Length; i++)
		{
			dice[i].gameObject.SetActive(false);
			// Only the first DiceCount dice can take part, and the rest stay disabled for the
			// whole game.
			dice[i].isEnabledBySettings = i < GlobalManager.gameSetting.DiceCount;
			// Marked used so that SetActiveAgain without force leaves them hidden until the first
			// real roll.
			dice[i].hasAlreadyBeenUsed = true;
		}
	}

    /// <summary>
    /// Hides dice as it's needed to recreate an old game upon resuming.
    /// </summary>
    /// <param name="save"></param>
	private void HideUsedDice(SaveGameData save)
	{
	    string[] diceList = save.DiceString;

        // Brute-Force reset of all dice availability. By default, all dice are disabled as always.
        foreach (Dice d in dice)
	    {
	        d.isEnabledBySettings = false;
	    }
        
        // Pick out every dice and set their values to their dies.
		for (int i = 0; i < diceList.Length; i++)
		{
			// Each entry has the form name;roll;used;enabled;usable, and the name must match a
			// scene object or Find returns null.
			string[] parts = diceList[i].Split(';');
			Dice die = GameObject.Find(parts[0]).GetComponent<Dice>();
			die.actualDiceRoll = Convert.ToInt32(parts[1]);
			die.hasAlreadyBeenUsed = Convert.ToBoolean(parts[2]);
			die.isEnabledBySettings = Convert.ToBoolean(parts[3]);
			die.isUsable = Convert.ToBoolean(parts[4]);
			die.gameObject.GetComponent<Image>().sprite = die.diceSprites[die.actualDiceRoll];
			// A die is shown only if it is enabled, unused and usable, the same rule the live game
			// applies.
			die.gameObject.SetActive(die.isEnabledBySettings && !die.hasAlreadyBeenUsed && die.isUsable);
		}
	}

    /// <summary>
    /// Sets the active state to a number of Dice to a static one.
    /// </summary>
	private void SetDiceActiveToNumberOfDice()
	{
		for (int i = 0; i < dice.Length; i++)
		{
            // activates all dice found between zero and the amount given as parameter.
			dice[i].gameObject.SetActive(i < numberOfDice);
		    dice[i].isEnabledBySettings = i < numberOfDice;
		}
	}

    /// <summary>
    /// Resumes the original tile field as the player last stopped.
    /// </summary>
    /// <param name="save"></param>
	private void OnResumeBuildTileField(SaveGameData save)
	{
		tileField.CreateTileOnResume(save);
	}

    /// <summary>
    /// Adds a (new) Die to the public list of dice within this class. Used by Dice-Object-Controller itself.
    /// </summary>
    /// <param name="die">Die to add to list.</param>
	public void AddDieToList(Dice die)
	{
		dices.Add(die);
	}

    /// <summary>
    /// The main method for the first number of the calculation. 
    /// Doesn't do any calculations and is only for initially setting a number.
    /// </summary>
    /// <param name="die">Die which has been clicked onto by the player.</param>
    /// <param name="diceNumbers">Number this die/game rolled.</param>
	public void useThisDice(Dice die, int diceNumbers)
	{
		// check if no calc type has been selected yet => use the dice as a single number.
		if (calcType == null)
		{
            // checking beforehand if this is a second selection of an number - resets beforehand then.
            if(lastUsedDie != null)
            {
                foreach (var diceN in appliedDice)
                {
                    diceN.SetActiveAgain();
                }
                appliedDice.Remove(lastUsedDie);
            }

            appliedDice.Clear();
            lastUsedDie = die;
            appliedDice.Add(die);
            factor1 = diceNumbers;
			calcNumber.SetCalculationResult(factor1);
		    GlobalManager.SoundManager.PlayUseDie();
            return;
		}

        /*
         * Else:
         * Everything below this comment is just the double-usage of dice calculation facts.
         * this said: everything is raw resp. this happens if the first number has already been chosen and the method needs the second number.
         */
        appliedDice.Add(die);
		factor2 = diceNumbers;

		switch (calcType)
		{
			case Enums.CalculationType.addition:
				factor1 = add(factor1, factor2);
				GlobalManager.SoundManager.PlayUseDie();
				break;
			case Enums.CalculationType.subtraction:
				// A negative result is refused: the die is shown again and the result stays as it
				// was.
				if (sub(factor1, factor2) < 0)
				{
				    die.SetActiveAgain(true);
				    appliedDice.Remove(die);
                    GlobalManager.SoundManager.PlayNegative();
                    return;
				}
				factor1 = sub(factor1, factor2);
                GlobalManager.SoundManager.PlayUseDie();
                break;
			case Enums.CalculationType.multiplication:
				factor1 = mul(factor1, factor2);
                GlobalManager.SoundManager.PlayUseDie();
                break;
			case Enums.CalculationType.division:
				// Only exact division is allowed. For example, 6 / 4 is refused and 6 / 3 gives 2.
				// factor2 is a die face from 1 to 6, so it is never zero.
				if (factor1 % factor2 != 0)
				{
				    die.SetActiveAgain(true);
				    appliedDice.Remove(die);
                    GlobalManager.SoundManager.PlayNegative();
                    return;
                }
				factor1 = div(factor1, factor2);
                GlobalManager.SoundManager.PlayUseDie();
                break;
		}
		calcNumber.SetCalculationResult(factor1);
	}

    /// <summary>
    /// Doing calculation maths. Addition.
    /// </summary>
    /// <param name="a">Number <seealso cref="factor1"/> of private class.</param>
    /// <param name="b">Number <seealso cref="factor2"/> of private class.</param>
    /// <returns></returns>
	private int add(int a, int b)
	{
		return a + b;
	}

	private int sub(int a, int b)
	{
		return a - b;
	}

	private int mul(int a, int b)
	{
		return a * b;
	}

	private int div(int a, int b)
	{
		return a / b;
	}
    
	public void SetCalcTypeToAdd()
	{
	    // Pressing the active operator again, or any operator before a die is chosen, clears the
	    // selection.
	    if (calcType == Enums.CalculationType.addition || appliedDice.Count == 0)
	    {
	        calcType = null;
            applyVisualDiceEffects();
            return;
	    }
        
		calcType = Enums.CalculationType.addition;
		applyVisualDiceEffects();
	}

	public void SetCalcTypeToSub()
	{
        if (calcType == Enums.CalculationType.subtraction || appliedDice.Count == 0)
        {
            calcType = null;
            applyVisualDiceEffects();
            return;
        }

        calcType = Enums.CalculationType.subtraction;
		applyVisualDiceEffects();
	}

	public void SetCalcTypeToMul()
	{
        if (calcType == Enums.CalculationType.multiplication || appliedDice.Count == 0)
        {
            calcType = null;
            applyVisualDiceEffects();
            return;
        }

        calcType = Enums.CalculationType.multiplication;
		applyVisualDiceEffects();
	}

	public void SetCalcTypeToDiv()
	{
        if (calcType == Enums.CalculationType.division || appliedDice.Count == 0)
        {
            calcType = null;
            applyVisualDiceEffects();
            return;
        }

        calcType = Enums.CalculationType.division;
		applyVisualDiceEffects();
	}

    private void applyVisualDiceEffects()
	{
		if (calcType == Enums.CalculationType.addition)
		{
            GameObject.Find("Plus").GetComponent<Image>().sprite = borderedButtonsSprites[1];
		}
		else
		{
            GameObject.Find("Plus").GetComponent<Image>().sprite = borderedButtonsSprites[0];
        }

		if (calcType == Enums.CalculationType.subtraction)
		{
			GameObject.Find("Minus").GetComponent<Image>().sprite = borderedButtonsSprites[3];
        }
		else
		{
            GameObject.Find("Minus").GetComponent<Image>().sprite = borderedButtonsSprites[2];
        }

		if (calcType == Enums.CalculationType.multiplication)
		{
            GameObject.Find("Multiply").GetComponent<Image>().sprite = borderedButtonsSprites[5];
        }
		else
		{
            GameObject.Find("Multiply").GetComponent<Image>().sprite = borderedButtonsSprites[4];
        }

		if (calcType == Enums.CalculationType.division)
		{
            GameObject.Find("Divide").GetComponent<Image>().sprite = borderedButtonsSprites[7];
        }
		else
		{
            GameObject.Find("Divide").GetComponent<Image>().sprite = borderedButtonsSprites[6];
        }

	}

	public void ApplyCalculatedNumberToField()
	{
		// After a clear, resetMechanics sets factor1 to 0, so later tiles in the same loop match
		// only a tile numbered 0.
		foreach (Tile tile in tileField)
		{
			if (!tile.tileData.isBlured && tile.CheckNumbers(factor1))
			{
				tile.BlurThisTile(null);
				GlobalManager.SoundManager.PlayWipeTileAway();
				scores += factor1;
				RenderScorePointsToBoard(scores);
				foreach (Dice die in appliedDice)
				{
					die.hasAlreadyBeenUsed = true;
				}
				boardScore += factor1;
				tilesCleared++;
				appliedDice.Clear();
				resetMechanics();
				CheckForGameEnd();
			}
			else if (tile.tileData.isBlured && tile.CheckNumbers(factor1))
			{
			    GlobalManager.SoundManager.PlayNegative();
            }
		}
		if (factor1 > Mathf.Pow(GlobalManager.gameSetting.TileCount, 2))
		{
            Debug.Log(GlobalManager.gameSetting.TileCount);
		    GlobalManager.SoundManager.PlayNegative();
        }
	}

	public void ResetAllDice()
	{
		
		foreach (Dice die in dices)
		{
			die.SetActiveAgain();
		}
        GlobalManager.SoundManager.PlayResetDice();
        resetMechanics();
	}

    /// <summary>
    /// Resets all internal numbers, calculation variables, types etc. back to zero and null.
    /// </summary>
    private void resetMechanics()
    {
        calcNumber.SetCalculationResult(0);
        factor1 = 0;
        factor2 = 0;
        calcType = null;
        applyVisualDiceEffects();
        lastUsedDie = null;
        appliedDice.Clear();
        
    }

    /// <summary>
    /// String-Render of the current score points.
    /// </summary>
    /// <param name="points">Points for which has been previously added.</param>
	private void RenderScorePointsToBoard(int points)
	{
		scoreboard.Points(points);
	}

    /// <summary>
    /// Routine to start a new dice request.
    /// </summary>
    /// <param name="newRound">If a new round has started rather then repetitive dice usage.</param>
    public void StartNewDiceRoll(bool newRound = false)
	{
        // when game has JUST started, do not allow another request.
        if(HasJustStarted || !IsGameRunning && initialState)
        {
            return;
        }

        diceRollButton.SetActive(false);
	    StartCoroutine(ActivateDiceRollButtonAgain());
        // With no rolls left the player loses a life. If any lives remain, a new round starts, and
        // that round calls back into this method with newRound set to true.
        if (numberOfDiceRolls == 0)
        {
            lifes.LoseLife();
			if (lifes.LifesLeft > 0)
			{
			    GlobalManager.SoundManager.PlayRerollDice();
                StartNewRound();
                return;
			}
		}


        if (IsGameRunning)
        {
            bool flag = false;
            foreach (Dice dice in dices)
            {
                // Create ONLY a new roll and draw IF and ONLY IF the dice wasn't already used and the player had 'forgotten' to use theirs!
                if (!dice.hasAlreadyBeenUsed && dice.isEnabledBySettings)
                    flag = true;
                dice.NewDiceRoll();
            }
		    GlobalManager.SoundManager.PlayRerollDice();
            if (flag && !newRound && !isInitialize)
            {
                lifes.LoseLife();
            }

            resetMechanics();
            // The free roll that opens a round also reduces the count, so a round has
            // InitNumberOfDiceRolls - 1 rolls left once it starts.
            numberOfDiceRolls--;
            if (isInitialize)
                isInitialize = false;
            diceRolled++;
            updateDiceRollsLeft();
        }
	}

    /// <summary>
    /// Smooth activation of the button again after 1.6 seconds from press.
    /// </summary>
    /// <returns></returns>
    private IEnumerator ActivateDiceRollButtonAgain()
    {
        yield return new WaitForSeconds(1.6f);
        // The button stays hidden once the lives run out, because EndTheGame has already hidden
        // it.
        if (lifes.LifesLeft != 0)
            diceRollButton.SetActive(true);
    }

    /// <summary>
    /// Used to determine if a round has ended or not. Decides it by checking all rows and columns from the current field for 'WINS'.
    /// </summary>
    private void CheckForGameEnd()
    {
        CheckForClearedRounds();

        if (HasRoundBeenWon)
        {
            boardsCleared++;
            CheckBoardScores();
            // Bonus order: first the per-difficulty base bonus, then the bonus for rolls left,
            // both added after the board score has been checked against the best.
            scores += OnBoardClearedAddExtraPoints();
            scores += onBoardClearedCheckForDiceRollsLeft();
            RenderScorePointsToBoard(scores);
            boardScore = 0;
            GlobalManager.SoundManager.PlayBoardCleared();
            StartNewRound();
        }
    }

    /// <summary>
    /// Saves differently scoring points per game if there were more points achieved.
    /// </summary>
    private void CheckBoardScores()
    {
        if (highestScore < boardScore)
        {
            highestScore = boardScore;
        }
    }

    /// <summary>
    /// Is being called upon a winning of a board, adding extra points dependent on if different game hardness.
    /// </summary>
    /// <returns>Points to be added.</returns>
    private int OnBoardClearedAddExtraPoints()
    {

        switch (GlobalManager.gameSetting.GameHardness)
        {
            case GlobalManager.GameHardness.VeryEasy:
                return 1;
            case GlobalManager.GameHardness.Easy:
                return 2;
            case GlobalManager.GameHardness.Medium:
                // The bonuses add up across levels: Medium 7, Hard 23, Challenge 53.
                return 2 + 5;
            case GlobalManager.GameHardness.Hard:
                return 2 + 5 + 16;
            case GlobalManager.GameHardness.Challenge:
                return 2 + 5 + 16 + 30;
        }
        return 0;
    }

    /// <summary>
    /// Is being called upon a winning of a board, adding extra points dependent on if different game hardness and how many dice rolls were left.
    /// </summary>
    /// <returns>Points to be added</returns>
    private int onBoardClearedCheckForDiceRollsLeft()
    {
        if (numberOfDiceRolls > 0)
        {
            switch (GlobalManager.gameSetting.GameHardness)
            {
                case GlobalManager.GameHardness.VeryEasy:
                case GlobalManager.GameHardness.Easy:
                    // Example with 3 rolls left: Easy 11, Medium 13+12=25, Hard 55+24=79,
                    // Challenge 131+48=179.
                    return numberOfDiceRolls + 8;
                case GlobalManager.GameHardness.Medium:
                    return 13 + numberOfDiceRolls * (numberOfDiceRolls + 1);
                case GlobalManager.GameHardness.Hard:
                    return 55 + (numberOfDiceRolls + 1) * (numberOfDiceRolls + 3);
                case GlobalManager.GameHardness.Challenge:
                    return 131 + (numberOfDiceRolls + 3) * (numberOfDiceRolls + 5);
            }
        }
        return 0;
    }

    /// <summary>
    /// Is being called upon a winning of a board.
    /// Checks for fully cleared rows and columns on the board.
    /// </summary>
    private void CheckForClearedRounds()
    {
        // A single fully cleared row or column wins the board. The first index checks tiles[i, j]
        // and the second checks tiles[j, i].
        for (int i = 0; i < rowAndColCount; i++)
        {
            int numberOfColClears = 0;
            for (int j = 0; j < rowAndColCount; j++)
            {
                if (tileField.tiles[i, j].tileData.isBlured)
                {
                    numberOfColClears++;
                }
            }

            if (numberOfColClears == rowAndColCount)
            {
                HasRoundBeenWon = true;
                return;
            }

            numberOfColClears = 0;
            for (int j = 0; j < rowAndColCount; j++)
            {
                if (tileField.tiles[j, i].tileData.isBlured)
                {
                    numberOfColClears++;
                }
            }

            if (numberOfColClears == rowAndColCount)
            {
                HasRoundBeenWon = true;
                return;
            }

            if (HasRoundBeenWon)
            {
                Debug.Log("Game was won at index[" + i + "].");
            }
        }
    }

    /// <summary>
    /// Starts a new round, resetting the tile field.
    /// </summary>
    private void StartNewRound()
    {
        CheckBoardScores();
        HasRoundBeenWon = false;
        tileField.ReshuffleTiles();
        numberOfDiceRolls = InitNumberOfDiceRolls;
        // newRound is true so that dice left unused on the finished board cost no life.
        StartNewDiceRoll(true);
        updateDiceRollsLeft();
    }

    /// <summary>
    /// Cancel a game and opens an overlay for further options of the same sort.
    /// </summary>
    public void CancelGame()
    {
        exitPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Cancel the sort of cancel.
    /// </summary>
    public void CancelExit()
    {
        exitPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Conclusion of exiting the game scene. If the game was not finished, a snapshot will be taken.
    /// </summary>
    public void ExitGameScene()
	{
        // Only normal games are saved. Leaving a time challenge clears the save flag instead.
        if (!GlobalManager.isTimeChallenge)
        {
            GlobalManager.SaveActualGame(new SaveGameData(SaveGameData.SerializeTiles(tileField), scores,
                numberOfDiceRolls,
                lifes.LifesLeft, boardsCleared,
                diceRolled, tilesCleared, highestScore, GlobalManager.gameSetting.GameHardness,
                SaveGameData.SerializeDice(dices.ToArray())));
            PlayerPrefs.SetInt("SaveGame", 1);
        }
        else
        {
            GlobalManager.isTimeChallenge = false;
            PlayerPrefs.SetInt("SaveGame", 0);
        }
        PlayerPrefs.Save();
        SceneManager.LoadScene("MainMenu");
	}

    /// <summary>
    /// Calls controller-method to update the DiceRollLeft display.
    /// </summary>
    private void updateDiceRollsLeft()
    {
        diceRollsLeftController.SetDiceRollsLeft(numberOfDiceRolls);
    }

    /// <summary>
    /// End of the game.
    /// </summary>
    private void EndTheGame()
    {
        IsGameRunning = false;
        Debug.Log("FINISHED");
        diceRollButton.SetActive(false);

        // This hides every die object, including dice disabled by the settings.
        foreach (Dice d in dice)
        {
            d.gameObject.SetActive(false);
        }

        StartCoroutine(ApplyEndVisuals());
    }

    /// <summary>
    /// Changes colors of the life counter and flashes four times upon endscene. 
    /// </summary>
    /// <returns></returns>
    private IEnumerator ApplyEndVisuals()
    {

        lifesLeftController.ChangeColorToRed();
        // The loop steps through 0.0, 0.4 ... 2.8 and toggles the display eight times about 0.4 s
        // apart. It then forces the display visible in case an odd count left it hidden.
        for (float t = 0.0f; t < 3.0f; t += 0.4f)
        {
            lifesLeftController.ToggleVisibility();
            yield return new WaitForSeconds(0.4f);
        }
        lifesLeftController.ActivateVisibility();
        HighscoreField results = GlobalManager.actualGameResults;
        results.Score = scores;
        results.FinishedBoards = boardsCleared;
        results.TilesEliminated = tilesCleared;
        results.DiceRolled = diceRolled;
        results.HighestPointsPerGame = highestScore;
        // A finished game must not be resumable, so the save flag is cleared before the results
        // scene loads.
        PlayerPrefs.SetInt("SaveGame", 0);
        PlayerPrefs.Save();
        SceneManager.LoadScene("GameEndScene");
    }

    /// <summary>
    /// Starts the showcase of the game on beginning the game. Is connected to the pressing of a fake button on the transition phase.
    /// </summary>
    public void StartTheGame()
    {
        // if method it is already running but the delay is on finish yet.
        if(IsGameRunning || (!IsGameRunning && initialState))
        {
            return;
        }

        IsGameRunning = true;
        SetDiceActiveToNumberOfDice();
        initialState = true;
    }

    /// <summary>
    /// To make sure that the player can play the game AFTER the delay normal.
    /// </summary>
    public void FixedUpdate()
    {
        // After StartTheGame, about eight fixed steps pass, 0.1 each until the total exceeds 0.8,
        // before the first roll is made.
        if (initialState)
        {
            initialTime += 0.1f;
            if (initialTime > 0.8f)
            {
                initialState = false;
                HasJustStarted = false;
                StartNewDiceRoll();
               
            }
        }
    }

    /// <summary>
    /// Gets the timer updated from the timer module.
    /// </summary>
    /// <param name="sender">Expected to be the timer instance.</param>
    /// <param name="e">With custom event arguments containing if time has already passed, if so the timer will be ended.</param>
    public void UpdateTimer(object sender, GameTimeEventArgs e)
    {
        // On the final event the handler unsubscribes before ending the game, so EndTheGame runs
        // only once.
        if (e.hasTimerFinished)
        {
            // Dispose of the event handler to avoid leaks
            timerController.SecondPassed -= UpdateTimer;
            EndTheGame();
        }

        TimeSpan t = TimeSpan.FromSeconds(timerController.GetTimeRemaining);
        
        TimerText.text = t.ToString(@"mm\:ss");

    }

    private void EndTimerChallengeGame()
    {

    }


}
