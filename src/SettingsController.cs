/*
 * Holds the choices made on the game settings screen: names, colors, field size, number range,
 * play mode and AI settings. UI callbacks write the fields. Every size or number change recomputes
 * the cell count and re-checks which maximum-number toggles stay selectable. StartGame keeps this
 * object alive across the scene load so PlayersController can read it and then destroy it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SettingsController : MonoBehaviour
{

    public InputField Player1;
    public InputField Player2;

    public Color ColorPlayer1;
    public Color ColorPlayer2;

    public Button[] ColorButtonsPlayer1;
    public Button[] ColorButtonsPlayer2;

    public Toggle Width7;
    public Toggle Height5;
    
    public Toggle MaxNumber50;
    public Toggle MaxNumber70;
    public Toggle MaxNumber100;
    public Toggle MaxNumber150;
    public Toggle MaxNumber200;

    public Toggle MinNumber1;
    public Toggle MinNumber20;
    public Toggle MinNumber35;
    public Toggle MinNumber55;
    public Toggle MinNumber70;
    public Toggle OnePerRound;
    public Toggle DiceLeftRound;

    public ToggleGroup WidthGroup;
    public ToggleGroup HeightGroup;
    public ToggleGroup MinNumberGroup;
    public ToggleGroup MaxNumberGroup;

    public Toggle PlayModeOnePerRound;
    public Toggle PlayModeDiceLeft;
    public Toggle AIToggle;

    public int _fieldWidth;
    public int _fieldHeight;
    public int _minNumber;
    public int _maxNumber;
    int _range;
    public FourWinsAIController.AIDifficulty AILevel;

    public enum PlayMode { OnePerRound, UntilDiceLeft}
    public PlayMode ActivePlayMode;
    public void SetFieldWidth(int width)
    {
        Debug.Log("Width:" + width);
        _fieldWidth = width;
        Debug.Log("FieldWidth:" + _fieldWidth);
        CalculateNumberRange();
    }

    public void SetFieldHeight(int height)
    {
        Debug.Log("Height:" + height);
        _fieldHeight = height;
        Debug.Log("FieldHeight:" + _fieldHeight);
        CalculateNumberRange();
    }

    public void SetMinNumber(int minNumber)
    {
        _minNumber = minNumber;
        CalculateNumberRange();
    }

    public void SetMaxNumber(int maxNumber)
    {
        _maxNumber = maxNumber;
        CalculateNumberRange();
    }

    public void CalculateNumberRange()
    {
       _range = _fieldWidth * _fieldHeight;
       Debug.Log(_range);
       DeActivateToggles();
    }

    private void DeActivateToggles()
    {
        // A maximum is allowed only if the numbers above the minimum outnumber the cells. With a 7
        // by 5 field (_range 35) and minimum 1, 50 passes (35 < 49). With minimum 20, 50 fails (35
        // < 30 is false), so a selected 50 moves to 70, which passes (35 < 50).
        MaxNumber50.interactable = _range < 50 - _minNumber;
        if (MaxNumber50.isOn && !MaxNumber50.interactable )
        {
            MaxNumber50.isOn = false;
            // The replacement is turned on without notify, so no change callback fires, and
            // _maxNumber is written here directly. Because the checks run in ascending order, a
            // bump can cascade. With minimum 70, for example, 50 moves to 70, then 100, then 150.
            MaxNumber70.SetIsOnWithoutNotify(true);
            _maxNumber = 70;
        }
        MaxNumber70.interactable = _range < 70 - _minNumber;
        if (MaxNumber70.isOn && !MaxNumber70.interactable)
        {
            MaxNumber70.isOn = false;
            MaxNumber100.SetIsOnWithoutNotify(true);
            _maxNumber = 100;
        }
        MaxNumber100.interactable = _range < 100 - _minNumber;
        if (MaxNumber100.isOn && !MaxNumber100.interactable)
        {
            MaxNumber100.isOn = false;
            MaxNumber150.SetIsOnWithoutNotify(true);
            _maxNumber = 150;
        }
        MaxNumber150.interactable = _range < 150 - _minNumber;
        if (MaxNumber150.isOn && !MaxNumber150.interactable)
        {
            MaxNumber150.isOn = false;
            MaxNumber200.SetIsOnWithoutNotify(true);
            _maxNumber = 200;
        }
        MaxNumber200.interactable = _range < 200 - _minNumber;
    }

    public void ToggleAI()
    {
        Player2.interactable = !AIToggle.isOn;

        SetAIToggleDependencies(AIToggle.isOn);
    }

    private void SetAIToggleDependencies(bool isOn)
    {
        // Choosing the AI forces one-per-round mode: dice-left is greyed out and switched off, and
        // the mode is refreshed. Turning the AI off only re-enables the option and leaves the
        // selection as it is.
        PlayModeDiceLeft.interactable = !isOn;
        if (isOn)
        {
            PlayModeDiceLeft.SetIsOnWithoutNotify(false);
            PlayModeOnePerRound.SetIsOnWithoutNotify(true);
            SetGameMode();
        }
    }

    public void SetAIDifficulty(int difficulty)
    {
        // C# enum casts are unchecked, so an int outside the defined values is stored as it is.
        AILevel = (FourWinsAIController.AIDifficulty)difficulty;
    }

    void Start()
    {
        // Sets the defaults: a 7 by 5 field and numbers 1 to 50. The toggles are set without
        // notify, so no change callbacks fire.
        _fieldWidth = 7;
        _fieldHeight = 5;
        _minNumber = 1;
        _maxNumber = 50;
        Width7.SetIsOnWithoutNotify(true);
        Height5.SetIsOnWithoutNotify(true);

        AIToggle.isOn = false;
        SetGameMode();

        AILevel = FourWinsAIController.AIDifficulty.VeryEasy;
    }

    public void SetPlayerColor(int index, Color color)
    {
        // Index 0 comes from the controller whose opponent is Player2Object. Any other index is
        // ignored.
        if (index == 0) ColorPlayer1 = color;
        if (index == 1) ColorPlayer2 = color;
    }

    public void StartGame()
    {
        // Keeps this object through the load of FourWinsScene. PlayersController there looks it up
        // by the name Settings.
        DontDestroyOnLoad(this.gameObject);
        SceneManager.LoadScene("FourWinsScene");
    }

    public void CancelGame()
    {
        SceneManager.LoadScene("MainMenu");
    }
    
    void Update()
    {
        
    }

    public void SetGameMode()
    {
        // If neither play-mode toggle is on, ActivePlayMode keeps its previous value.
        if (PlayModeOnePerRound.isOn)
        {
            ActivePlayMode = PlayMode.OnePerRound;
        }
        else if (PlayModeDiceLeft.isOn)
        {
            ActivePlayMode = PlayMode.UntilDiceLeft;
        }
    }
}
