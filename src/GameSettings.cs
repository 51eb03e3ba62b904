using UnityEngine;

public class GameSettings
{
    private int tileCount;
    public int TileCount
    {
        get { return tileCount; }
        set { this.tileCount = value; }
    }

    private int diceCount;
    public int DiceCount
    {
        get { return diceCount; }
        set { this.diceCount = value; }
    }

    private int lifeCount;
    public int LifeCount
    {
        get { return lifeCount; }
        set { this.lifeCount = value; }
    }

    private int diceRollCount;
    public int DiceRollCount
    {
        get { return diceRollCount; }
        set { this.diceRollCount = value; }
    }
    private GlobalManager.GameHardness hardness;
    public GlobalManager.GameHardness GameHardness
    {
        get { return hardness; }
        set { this.hardness = value; }
    }
    /// <summary>
    /// standard game setting
    /// 10x10, 5 Dice, 10 lifes and 11 dicerolls, hard
    /// </summary>
    public GameSettings() : this(10, 5, 10, 11, GlobalManager.GameHardness.Hard)
    {

    }
    /// <summary>
    /// sets the game setting to tiles x tiles, diceCount, lifeCount, diceRollCount and hardness
    /// </summary>
    /// <param name="tiles">tiles to be played on</param>
    /// <param name="diceCounts">dices while playing</param>
    /// <param name="lifes">lives to start with</param>
    /// <param name="diceRolls">dice rolls</param>
    /// <param name="gameHardness">hardness</param>
    public GameSettings(int tiles, int diceCounts, int lifes, int diceRolls, GlobalManager.GameHardness gameHardness)
    {
        this.tileCount = tiles;
        this.diceCount = diceCounts;
        this.lifeCount = lifes;
        this.diceRollCount = diceRolls;
        this.hardness = gameHardness;
    }
    /// <summary>
    /// Sets the game setting to tiles x tiles, diceCount, lifeCount, diceRollCount and hardness
    /// </summary>
    /// <param name="hardness">The hardness of the game to be set</param>
    public void SetGameSetting(GlobalManager.GameHardness hardness)
    {
        // These defaults are kept for any unlisted hardness, which still gets recorded as the
        // mode.
        var tiles = 4;
        var dices = 3;
        var lifes = 5;
        var dicerolls = 5;
        switch (hardness)
        {
            case GlobalManager.GameHardness.VeryEasy:
                tiles = 4;
                dices = 3;
                lifes = 5;
                dicerolls = 4;
                this.GameHardness = hardness;
                break;
            case GlobalManager.GameHardness.Easy:
                tiles = 6;
                dices = 4;
                lifes = 4;
                dicerolls = 6;
                this.GameHardness = hardness;
                break;
            case GlobalManager.GameHardness.Medium:
                tiles = 8;
                dices = 4;
                lifes = 8;
                // Hardness is set before the roll count here, which does not change the result.
                this.GameHardness = hardness;
                dicerolls = 8;
                break;
            case GlobalManager.GameHardness.Hard:
                tiles = 10;
                dices = 5;
                lifes = 10;
                dicerolls = 11;
                this.GameHardness = hardness;
                break;
            // Challenge keeps the Hard board and dice but halves the lives and takes one roll
            // less.
            case GlobalManager.GameHardness.Challenge:
                tiles = 10;
                dices = 5;
                lifes = 5;
                dicerolls = 10;
                this.GameHardness = hardness;
                break;
            default:
                break;
        }
        this.TileCount = tiles;
        this.DiceCount = dices;
        this.LifeCount = lifes;
        this.DiceRollCount = dicerolls;
        this.hardness = hardness;
        // Stores the enum name, so renaming a GameHardness value breaks reading back the last
        // mode.
        PlayerPrefs.SetString("lastSetGameMode", hardness.ToString());
    }
}
