/*
 * Runs turn order for the two-player game scene. Start copies names, colors, the AI flag and
 * difficulty, the play mode, the number range and the field size from the carried-over Settings
 * object into the players, the AI controller and FourWinsCalculation, then destroys that object.
 * ChangePlayer passes ActualPlayer to its Opponent, recolors both players, shows the turn
 * announcement, starts the AI's turn when needed and starts a new dice roll. AddScore and AddWin
 * forward to the current player.
 */
using MathManiac.FourWins;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayersController : MonoBehaviour
{
    public Player[] Players;
    private int WinCondition;

    public Animator TurnAnnouncement;
    public Animation TA;
    public Text EndTurn;
    private string EndTurnPrefix;
    private SettingsController settings;
    public FourWinsCalculation calc;
    public FourWinsAIController AI;
    private bool isAITurn;

    public Player ActualPlayer { get; private set; }
    public SettingsController.PlayMode GameMode;

    private void Awake()
    {
        // The object named Settings, kept alive by SettingsController.StartGame, must exist when
        // this scene loads.
        settings = GameObject.Find("Settings").GetComponent<SettingsController>();
    }

    

    // Start is called before the first frame update
    void Start()
    {
        SetupTheGame();
        // SetupTheGame has to run before this line because it reads the settings fields.
        Destroy(settings.gameObject);
        EndTurnPrefix = LanguageManager.Instance.Dictionary["FourWinsEndTurnText"][LanguageManager.Instance.GetLanguageIdentifier()];

        // Random.Range(0, 2) yields 0 or 1. ChangePlayer then passes the turn to that player's
        // Opponent, so the starting player is still random.
        ActualPlayer = Players[Random.Range(0, 2)];
        ActualPlayer.SetAsActivePlayer();
        ChangePlayer();

        calc.StartGame();
        calc.StartNewDiceRoll(false);
    }

    private void SetupTheGame()
    {
        Players[0].PlayerName.text = settings.Player1.text;
        Players[0].PlayerColor = settings.ColorPlayer1;
        Players[0].IsAI = false;

        Players[1].PlayerName.text = settings.Player2.text;
        Players[1].PlayerColor = settings.ColorPlayer2;
        Players[1].IsAI = settings.AIToggle.isOn;

        AI.MyDifficulty = settings.AILevel;
        // An AI opponent's typed name is replaced by one supplied by the AI controller.
        if (Players[1].IsAI )
        {
            Players[1].PlayerName.text = AI.GetAINames();
        }

        GameMode = settings.ActivePlayMode;

        calc.minNumber = settings._minNumber;
        calc.maxNumber = settings._maxNumber;
        calc.colCount = settings._fieldWidth;
        calc.rowCount = settings._fieldHeight;
    }

    void Update()
    {
        
    }

    internal void AddScore(int factor1)
    {
        ActualPlayer.AddScore(factor1);
    }

    internal void AddWin()
    {
        ActualPlayer.AddWin();
    }

    internal bool CheckForGameEnd(int winCount)
    {
        Debug.Log("IsWinConReached_Check");
        
        return false;
    }

    public void ChangePlayer()
    {
        // Relies on the two players referencing each other as Opponent.
        ActualPlayer = ActualPlayer.Opponent;
        ActualPlayer.SetAsActivePlayer();
        ActualPlayer.Opponent.SetAsDeactivePlayer();
        
        ShowTurnAnim();

        if (ActualPlayer.IsAI)
        {
            AI.StartingTurn();
        } 

        GameObject.Find("CalculationModule").GetComponent<FourWinsCalculation>().StartNewDiceRoll(false);
        
    }

    private void ShowTurnAnim()
    {
        // The announcement shows the localized prefix followed by the player's name, in that
        // player's color.
        EndTurn.text = EndTurnPrefix + ActualPlayer.PlayerName.text;
        EndTurn.color = ActualPlayer.PlayerColor;
        StartCoroutine(PlayTurnAnnouncement());
    }

    private IEnumerator PlayTurnAnnouncement()
    {
        TurnAnnouncement.SetBool("PlayerHasChanged", true);
        yield return new WaitForSeconds(1);
        TurnAnnouncement.SetBool("PlayerHasChanged", false);
    }

    /// <summary>
    /// After a three-second wait, plays 31 moves, one every 0.4 seconds. Each move redraws random
    /// coordinates until it finds a tile not yet blurred, blurs that tile for the current player,
    /// then changes the player.
    /// </summary>
    public IEnumerator PlayTEST()
    {
        FourWinsCalculation calc = GameObject.Find("CalculationModule").GetComponent<FourWinsCalculation>();

        int i = 31;
        yield return new WaitForSeconds(3);
        while (i > 0)
        {
            
            yield return new WaitForSeconds(0.4f);
            Debug.Log(calc.tileField);
            Debug.Log(calc.tileField.tiles);
            Debug.Log(calc.tileField.tiles.Length);
            Debug.Log(calc.tileField.tiles.GetLength(0));
            Debug.Log(calc.tileField.tiles.GetLength(1));
            int randomx = Random.Range(0, 7);
            int randomy = Random.Range(0, 5);
            Debug.Log(randomx);
            Debug.Log(randomy);

            Tile tile = calc.tileField.tiles[randomx, randomy];
            while (tile.tileData.isBlured)
            {
                randomx = Random.Range(0, 7);
                randomy = Random.Range(0, 5);
                try
                {
                    tile = calc.tileField.tiles[randomx, randomy];
                }
                catch
                {
                    Debug.LogError(randomx.ToString() + "," + randomy.ToString());
                }
            }
            tile.BlurThisTile(ActualPlayer);
            ChangePlayer();

            i--;
        }
    }
}
