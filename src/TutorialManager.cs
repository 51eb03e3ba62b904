/*
 * Runs the tutorial as a numbered step machine: each click or finished task increments
 * _tutorialStep, the text manager types that step's text, and NextStep switches indicators, plays
 * character animations and, for some steps, sets isConditionNeeded so clicks stop advancing until
 * the player does the required task. The button handlers for reroll, dice, function, apply and
 * reset act only at specific steps and only while isCurrentlyChanging is false. They drive the
 * control panel and tiles, then call NextStep when a task is complete. isCurrentlyChanging is set
 * when a step starts and cleared by SetAnimationFinishedFlag once typing or a roll ends. Step 43
 * loads the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Name of the integer animator parameter that selects the character's calculator animation.
    /// </summary>
    string animatorState = "CalculatorState";
    /// <summary>
    /// Values are the integers sent to the animator, so the numbers, not the declaration order,
    /// must match the animator's transitions.
    /// </summary>
    public enum CalcStates
    {
        ShowToLeftAndReturn = 3,
        ShowToLeft = 1,
        ShowFromLeft = 2,
        ShowToBottomAndReturn = 9,
        ShowToButton = 7,
        ShowFromBotton = 8,
        ShowToRightAndReturn = 6,
        ShowToRight = 4,
        ShowFromRight = 5
    }

    public SkinnedMeshRenderer SRenderer;

    public GameObject ControlPanel;

    /// <summary>
    /// Set in Awake; if there are several instances, the last one to wake wins.
    /// </summary>
    static TutorialManager _instance;

    [Header("Language Texts")]
    public GameObject ClickContinue;
    public GameObject TaskContinue;

    public Text ApplyT;
    public Text ResetT;
    public Text ScoreT;
    public Text LifeT;
    public Text RerollT;

    [Header("  ")]
    public GameObject CalQ;
    public TutorialTextManager _TutorialTextManager;

    private Animator _animator;

    // Lock-System
    int _tutorialStep = 0;
    /// <summary>
    /// Start takes one roll off at once, so the display begins at 4; the scripted rerolls at steps
    /// 6, 14 and 22 take it down to 1.
    /// </summary>
    int _diceRollsLeft = 5;

    private SoundManager _soundManager;

    /// <summary>
    /// Starts true so clicks are ignored until the first text has finished typing.
    /// </summary>
    private bool isCurrentlyChanging = true;
    private bool isTalking = true;
    bool ConditionCheck;

    //Animation:
    float speechWave = 0;
    public bool isRolling = false;

    public enum MathFunction
    {
        none, Add, Subtract, Multiply, Divide
    }

    /// <summary>
    /// Starts as none; OnFunctionPressed toggles it and the dice handlers check it.
    /// </summary>
    private MathFunction _mathFunction;

    public TutorialGameFieldFading gamefading;
    public GameObject Tiles8;
    public GameObject Tiles10;
    public GameObject Tiles7;
    public GameObject Tiles2;
    public GameObject GameField;
    public TutorialControlPanel Panel;

    [Space(10)]
    [Header("Indicator")]
    public GameObject FunctionIndicator;
    public GameObject RerollIndicator;
    public GameObject TenIndicator;
    public GameObject CalculationIndicator;
    public GameObject ApplyIndicator;
    public GameObject ResetIndicator;

    [Header("Function-Buttons")]
    [Space(5)]
    public GameObject AddButton;
    public GameObject SubButton;
    public GameObject MulButton;
    public GameObject DivButton;

    public void EndTutorial()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }

    public static TutorialManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public int TutorialStep { get => _tutorialStep; }

    /// <summary>
    /// Prompts start hidden; SetAnimationFinishedFlag shows one once the current text is typed.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        _tutorialStep = 0;

        ClickContinue.SetActive(false);
        TaskContinue.SetActive(false);
    }

    /// <summary>
    /// True for steps 14 to 17 inclusive: step 13 gives false, 14 and 17 give true, and 18 gives
    /// false.
    /// </summary>
    public bool isLocked { get => _tutorialStep > 13 && _tutorialStep < 18; }


    // Start is called before the first frame update
    void Start()
    {
        // References are wired before ChangeText because the typing coroutine calls back into
        // Manager when it ends.
        _TutorialTextManager.Manager = this;
        Panel.Manager = this;
        _animator = CalQ.GetComponent<Animator>();
        _TutorialTextManager.ChangeText(_tutorialStep);
        StartCoroutine(PlayAnimation(CalcStates.ShowToBottomAndReturn));


        // The sound manager is looked up only outside the editor, and every sound call repeats the
        // same check, so in the editor the null field is never used.
        if (!Application.isEditor)
        {
            _soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        }

        // Index into each dictionary entry's per-language array.
        int langId = LanguageManager.Instance.GetLanguageIdentifier();

        ClickContinue.GetComponentInChildren<Text>().text = LanguageManager.Instance.Dictionary["TutClickToContinue"][langId];
        TaskContinue.GetComponentInChildren<Text>().text = LanguageManager.Instance.Dictionary["TutContinueWithTask"][langId];

        ApplyT.text = LanguageManager.Instance.Dictionary["GameApply"][langId];
        ResetT.text = LanguageManager.Instance.Dictionary["GameReset"][langId];
        LifeT.text = LanguageManager.Instance.Dictionary["GameLife"][langId];
        RerollT.text = LanguageManager.Instance.Dictionary["GameDiceRolls"][langId];
        ScoreT.text = LanguageManager.Instance.Dictionary["GameScore"][langId];

        // Shows the first value, 4.
        ReduceDiceRollsLeft();
    }

    private void ReduceDiceRollsLeft()
    {
        _diceRollsLeft--;
        Panel.SetDiceRollsLeft(_diceRollsLeft);
    }

    #region Calculator Animations

    /// <summary>
    /// Sets the state, waits one second, then sets Idle so the animator does not stay in that
    /// state; steps that set the integer directly leave it there instead.
    /// </summary>
    IEnumerator PlayAnimation(CalcStates state)
    {
        _animator.SetInteger(animatorState, (int)state);
        yield return new WaitForSeconds(1f);
        _animator.SetInteger(animatorState, (int)CalculatorBehaviour.CalculatorState.Idle);
    }
     
    #endregion

    /// <summary>
    /// Called when text typing or a dice roll ends: it unlocks input and shows either the click
    /// prompt or the task prompt, depending on whether the current step waits for an action.
    /// </summary>
    public void SetAnimationFinishedFlag()
    {
        isCurrentlyChanging = false;
        isTalking = false;

        ClickContinue.SetActive(!isConditionNeeded);
        TaskContinue.SetActive(isConditionNeeded);
    }

    /// <summary>
    /// Used after scripted dice rolls: clears the task requirement and advances, which works only
    /// because SetAnimationFinishedFlag has already cleared isCurrentlyChanging.
    /// </summary>
    public void SetConditionFlag()
    {
        isConditionNeeded = false;

        TutorialGoAhead();
    }

    private void MoveCalQ(Vector3 pos)
    {
        CalQ.transform.DOMove(pos, 0.4f);
    }

    /// <summary>
    /// Every write hides the task prompt, so a step that sets it true shows no prompt until its
    /// text has been typed.
    /// </summary>
    private bool isConditionNeeded
    {
        get { return ConditionCheck;}
        set 
        {
            ConditionCheck = value;
            TaskContinue.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A left click advances unless the step waits for a task; TutorialGoAhead also ignores it
        // while text is still being typed.
        if (Input.GetMouseButtonDown(0))
        {
            if (isConditionNeeded) return;

            Debug.Log($"MouseClick: Step {_tutorialStep}");

            TutorialGoAhead();
        }
    }

    /// <summary>
    /// Mouth blend weight follows 50 × (sin + 1), so it swings between 0 and 100 while talking;
    /// inside FixedUpdate Time.deltaTime is the fixed step, so with 0.02 s the phase grows 0.28 per
    /// call and one mouth cycle takes about 0.45 s.
    /// </summary>
    void FixedUpdate()
    {
        if (isTalking) 
        { 
            SRenderer.SetBlendShapeWeight((int)CalculatorBehaviour.BlendShapeId.MouthPose, 50 * (Mathf.Sin(speechWave) + 1));         
        }
        else SRenderer.SetBlendShapeWeight((int)CalculatorBehaviour.BlendShapeId.MouthPose, 0);

        speechWave += 14 * Time.deltaTime;
    }

    void TutorialGoAhead()
    {
        if (isCurrentlyChanging) return;

        NextStep();
        
    }

    /// <summary>
    /// Hides the click prompt, marks the tutorial busy and talking, moves to the next step and
    /// starts typing its text, whose end calls SetAnimationFinishedFlag to unlock input again; the
    /// blocks below add each step's extras, and steps not listed only show text.
    /// </summary>
    private void NextStep()
    {
        // A pending task blocks advancing; task handlers clear isConditionNeeded before calling
        // this.
        if (isConditionNeeded) return;

        ClickContinue.SetActive(false);

        isCurrentlyChanging = true;
        isTalking = true;

        _tutorialStep++;
        _TutorialTextManager.ChangeText(_tutorialStep);

        if (_tutorialStep == 2)
        {
            // Fades in the game field tiles while the character moves aside.
            StartCoroutine(PlayAnimation(CalcStates.ShowToRight));
            StartCoroutine(gamefading.Fading());
        }
        if (_tutorialStep == 3)
        {
            _animator.SetInteger(animatorState, (int)CalcStates.ShowFromRight);
            // Fades in the control panel.
            StartCoroutine(Panel.Fading());
        }
        if (_tutorialStep == 4)
        {
            _animator.SetInteger(animatorState, (int)CalcStates.ShowToLeft);
            FunctionIndicator.SetActive(true);
        }
        if (_tutorialStep == 6)
        {
            FunctionIndicator.SetActive(false);
            RerollIndicator.SetActive(true);
            // Waits for the reroll button; RollDiceFirstTime advances the step when it ends.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 7)
        {
            RerollIndicator.SetActive(false);
            _animator.SetInteger(animatorState, (int)CalcStates.ShowToRight);
            TenIndicator.SetActive(true);
        }
        if (_tutorialStep == 8)
        {
            TenIndicator.SetActive(false);
        }
        if (_tutorialStep == 9)
        {
            _animator.SetInteger(animatorState, (int)CalcStates.ShowToLeft);
            // Task: combine the two 3s with Multiply into 9.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 10)
        {
            CalculationIndicator.SetActive(true);
        }
        if (_tutorialStep == 11)
        {
            CalculationIndicator.SetActive(false);
            // Task: add the 1 to reach 10.
            isConditionNeeded = true;
        } 
        if (_tutorialStep == 12)
        {
            ApplyIndicator.SetActive(true);
            // Task: press Apply with 10 to clear tile 10.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 14)
        {
            RerollIndicator.SetActive(true);
            // Task: reroll to get the 6, 6, 6 dice; the roll's end advances the step.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 15)
        {
            RerollIndicator.SetActive(false);
            // Task: build 36 from two 6s.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 17)
        {
            isConditionNeeded= true;
            // Task: press Reset, which brings back the dice and clears the field.
            ResetIndicator.SetActive(true);
        }
        if (_tutorialStep == 20)
        {
            // Task: build 7 as 6 / 6 + 6.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 22)
        {
            // Task: apply 7 on tile 7, then reroll; the roll's end advances the step.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 24)
        {
            // Task: clear tiles 8 and 2.
            isConditionNeeded = true;
        }
        if (_tutorialStep == 42)
        {
            _animator.SetInteger(animatorState, (int)CalcStates.ShowToButton);
        }
        if (_tutorialStep == 43)
        {
            // The last step returns to the main menu.
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
        }

        Debug.Log($"Tutorial Step: {_tutorialStep} | Special Condition: {isConditionNeeded}");
    }

    /// <summary>
    /// Each branch answers only at its step and while nothing else runs; setting
    /// isCurrentlyChanging blocks repeated presses until the roll coroutine clears it through
    /// SetAnimationFinishedFlag.
    /// </summary>
    public void OnRerollPressed()
    {
        if (_tutorialStep == 6 && !isCurrentlyChanging)
        {
            isCurrentlyChanging = true;
            isRolling = true;
            StartCoroutine(Panel.RollDiceFirstTime());

            if (!Application.isEditor)
            {
                _soundManager.PlayRerollDice();
            }

            ReduceDiceRollsLeft();
        }
        if ( _tutorialStep == 14 && !isCurrentlyChanging)
        {
            isCurrentlyChanging = true;
            // Dice hidden by earlier taps are shown again before the roll.
            foreach(GameObject o in Panel.Dices)
            {
                o.SetActive(true);
            }
            ReduceDiceRollsLeft();
            StartCoroutine(Panel.RollDiceSecondTime());

            if (!Application.isEditor)
            {
                _soundManager.PlayRerollDice();
            }
        }
        // At step 22 the reroll also waits until Apply has cleared tile 7.
        if (_tutorialStep == 22 && !isCurrentlyChanging && Tiles7.GetComponent<Tile>().tileData.isBlured)
        {
            isCurrentlyChanging = true;
            ReduceDiceRollsLeft();
            foreach(GameObject o in Panel.Dices)
            {
                o.SetActive(true);
            }
            StartCoroutine(Panel.RollDiceThirdTime());

            if (!Application.isEditor)
            {
                _soundManager.PlayRerollDice();
            }
        }
    }

    /// <summary>
    /// Checks a fixed recipe for each step: a tapped die that fits is hidden and the panel shows a
    /// hardcoded running result, not one computed from the dice, and the last move of a recipe
    /// clears the task and advances. At step 9, a 3 on an empty field shows 3; then, with Multiply
    /// selected, the other 3 shows 9 and the tutorial moves to step 10.
    /// </summary>
    public void OnDicesPressed(TutorialDices dice)
    {
        if (isCurrentlyChanging) return;

        if (_tutorialStep == 9)
        {
            if (dice.DiceValue == 3 && Panel.CalculationStorage == 0)
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(3);
                return;
            }
            else if (dice.DiceValue == 3 && Panel.CalculationStorage == 3 && _mathFunction == MathFunction.Multiply)
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(9);

                isConditionNeeded = false;
                NextStep();
                return;
            }
        }
        else if (_tutorialStep == 11)
        {
            // The field is not checked here; a 1 with Add selected always gives 10.
            if (dice.DiceValue == 1 && _mathFunction == MathFunction.Add)
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(10);

                isConditionNeeded = false;
                NextStep();
                return;
            }
        }
        else if (_tutorialStep == 15)
        {
            if (dice.DiceValue == 6 && Panel.CalculationStorage == 0)
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(6);
                return;
            }
            else if (dice.DiceValue == 6 && _mathFunction == MathFunction.Multiply && Panel.CalculationStorage == 6)
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(36);

                isConditionNeeded = false;
                NextStep();
                return;
            }
        }
        else if (_tutorialStep == 20)
        {
            if (dice.DiceValue == 6 && Panel.CalculationStorage == 0) // Just show 6
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(6);
            }
            else if (dice.DiceValue == 6 && Panel.CalculationStorage == 6 && _mathFunction == MathFunction.Divide) // 6 / 6 = 1
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(1);
            }
            else if (dice.DiceValue == 6 && Panel.CalculationStorage == 1 && _mathFunction == MathFunction.Add)
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(7);

                isConditionNeeded = false;
                NextStep();
            }
        }
        else if ( _tutorialStep == 24)
        {
            // 8 = 2 * 4
            if (dice.DiceValue == 4 && Panel.CalculationStorage == 0) // Just show 4
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(4);
            }
            else if (dice.DiceValue == 2 && Panel.CalculationStorage == 4 && _mathFunction == MathFunction.Multiply) // 8
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(8);
            }
            // 2 = 2
            else if (dice.DiceValue == 2 && Panel.CalculationStorage == 0) // Just show 2
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(2);
            }
            else if (dice.DiceValue == 4 && Panel.CalculationStorage == 2 && _mathFunction == MathFunction.Multiply) // 8
            {
                dice.gameObject.SetActive(false);
                Panel.SetCalculationField(8);
            }
        }
    }

    /// <summary>
    /// The int comes from the button and maps to MathFunction: 0 none, 1 Add, 2 Subtract, 3
    /// Multiply, 4 Divide. All highlights are cleared first; pressing the selected function again
    /// switches to none, and passing 0 also leaves none with no button highlighted.
    /// </summary>
    public void OnFunctionPressed(int math)
    {
        MathFunction func = (MathFunction)math;

        AddButton.GetComponent<TutorialFunctionsChange>().SetActivation(false);
        SubButton.GetComponent<TutorialFunctionsChange>().SetActivation(false);
        MulButton.GetComponent<TutorialFunctionsChange>().SetActivation(false);
        DivButton.GetComponent<TutorialFunctionsChange>().SetActivation(false);

        if (func.Equals(_mathFunction))
        {
            _mathFunction = MathFunction.none;
            return;
        }

        _mathFunction = func;

        if (func == MathFunction.Add) AddButton.GetComponent<TutorialFunctionsChange>().SetActivation(true);
        if (func == MathFunction.Subtract) SubButton.GetComponent<TutorialFunctionsChange>().SetActivation(true);
        if (func == MathFunction.Multiply) MulButton.GetComponent<TutorialFunctionsChange>().SetActivation(true);
        if (func == MathFunction.Divide) DivButton.GetComponent<TutorialFunctionsChange>().SetActivation(true);
    }

    private void AddPoints(int points)
    {
        Panel.AddPoints(points);
    }

    /// <summary>
    /// Scores a finished calculation only at the step that expects it and only for the expected
    /// value; each hit blurs the matching tile, empties the field and adds that value as points.
    /// </summary>
    public void OnApplyPressed()
    {
        if (_tutorialStep == 12 && Panel.CalculationStorage == 10 && !isCurrentlyChanging)
        {
            Tiles10.GetComponent<Tile>().BlurThisTile();
            Panel.SetCalculationField(0);

            isConditionNeeded = false;
            ApplyIndicator.SetActive(false);

            _animator.SetInteger(animatorState, (int)CalcStates.ShowFromLeft);
            AddPoints(10);

            if (!Application.isEditor)
            {
                _soundManager.PlayWipeTileAway();
            }

            // Clears the function selection before advancing to step 13.
            OnFunctionPressed(0);
            NextStep();
        }
        else if (_tutorialStep == 22 && Panel.CalculationStorage == 7 && !isCurrentlyChanging)
        {
            // At step 22 applying does not advance; the reroll that this unlocks does.
            Tiles7.GetComponent<Tile>().BlurThisTile();
            Panel.SetCalculationField(0);
            AddPoints(7);

            if (!Application.isEditor)
            {
                _soundManager.PlayWipeTileAway();
            }
        } 
        else if (_tutorialStep == 24 && !isCurrentlyChanging)
        {
            if (Panel.CalculationStorage == 8)
            {
                Tiles8.GetComponent<Tile>().BlurThisTile();
                Panel.SetCalculationField(0);
                AddPoints(8);

                if (!Application.isEditor)
                {
                    _soundManager.PlayWipeTileAway();
                }
            }
            else if (Panel.CalculationStorage == 2)
            {
                Tiles2.GetComponent<Tile>().BlurThisTile();
                Panel.SetCalculationField(0);
                AddPoints(2);

                if (!Application.isEditor)
                {
                    _soundManager.PlayWipeTileAway();
                }
            }

            // Checked after every Apply at step 24: once both tiles are cleared, 5 bonus points
            // are added and the tutorial advances to step 25.
            if (Tiles2.GetComponent<Tile>().tileData.isBlured && Tiles8.GetComponent<Tile>().tileData.isBlured)
            {
                isConditionNeeded = false;
                AddPoints(5);
                if (!Application.isEditor)
                {
                    _soundManager.PlayBoardCleared();
                }
                NextStep();
            }
        }
    }

    /// <summary>
    /// At step 17 this brings back every die, still showing 6, 6, 6 from the second roll for the
    /// step 20 task, empties the field and advances.
    /// </summary>
    public void OnResetPressed()
    {
        if (isCurrentlyChanging) return;
        
        if (_tutorialStep == 17)
        {
            ResetIndicator.SetActive(false);

            foreach (GameObject o in Panel.Dices)
            {
                o.SetActive(true);
            }

            Panel.SetCalculationField(0);

            isConditionNeeded = false;
            NextStep();
        }
    }
}
