using UnityEngine;

/// <summary>
/// Serialized through JsonUtility, which reads the private fields marked SerializeField, not the
/// properties.
/// </summary>
[System.Serializable]
public class HighscoreField
{
    /// <summary>
    /// name of the player
    /// </summary>
    [SerializeField]
    private string _name;
    /// <summary>
    /// score made on the field
    /// </summary>
    [SerializeField]
    private int _score;
    /// <summary>
    /// fields finished to get the score
    /// </summary>
    [SerializeField]
    private int _finishedBoards;
    /// <summary>
    /// tiles eliminated in the game
    /// </summary>
    [SerializeField]
    private int _tilesEliminated;
    /// <summary>
    /// amount of dice rolls in the game
    /// </summary>
    [SerializeField]
    private int _diceRolled;
    /// <summary>
    /// used to represents the most points the player could bring in for a fiels
    /// </summary>
    [SerializeField]
    private int _highestPoints;

    /// <summary>
    /// SerializeField has no effect on properties, so only the backing fields reach the JSON.
    /// </summary>
    [SerializeField]
    public string Name
    {
        get { return this._name; }
        set { this._name = value; }
    }

    [SerializeField]
    public int Score
    {
        get { return this._score; }
        set { this._score = value; }
    }
    [SerializeField]
    public int FinishedBoards
    {
        get { return this._finishedBoards; }
        set { this._finishedBoards = value; }
    }
    [SerializeField]
    public int TilesEliminated
    {
        get { return this._tilesEliminated; }
        set { this._tilesEliminated = value; }
    }
    [SerializeField]
    public int DiceRolled
    {
        get { return this._diceRolled; }
        set { this._diceRolled = value; }
    }
    [SerializeField]
    public int HighestPointsPerGame
    {
        get { return this._highestPoints; }
        set { this._highestPoints = value; }
    }
    /// <summary>
    /// Base Constructor for info creation
    /// </summary>
    public HighscoreField()
        : this("", 0, 0, 0, 0, 0)
    {

    }
    /// <summary>
    /// basic constructor
    /// </summary>
    /// <param name="name">name of the player</param>
    /// <param name="score">score made by a player</param>
    /// <param name="finishedBoards">boards finished</param>
    /// <param name="tilesEliminated">tiles eliminated with the dice numbers</param>
    /// <param name="diceRolled">diceRoll coutn</param>
    /// <param name="highestPointsPerGame">highest points per game</param>
    public HighscoreField(string name, int score, int finishedBoards, int tilesEliminated, int diceRolled, 
        int highestPointsPerGame)
    {
        // Values are stored as given, with no range checks, so negative or inconsistent counts are
        // kept.
        this._name = name;
        this._score = score;
        this._finishedBoards = finishedBoards;
        this._tilesEliminated = tilesEliminated;
        this._diceRolled = diceRolled;
        this._highestPoints = highestPointsPerGame;
    }
}
