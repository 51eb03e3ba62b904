/*
 * Holds the fields of an unfinished game in a serializable class, plus static helpers that turn
 * the live tile field and dice into the stored arrays before they reach the full constructor. The
 * three settings getters rebuild a GameSettings from Difficulty on each call, so Difficulty is the
 * only field they need.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Snapshot of an unfinished game, written by GlobalManager.SaveActualGame and read back on resume.
/// Board size, dice count and rolls per board follow from the saved difficulty.
/// </summary>
[Serializable]
public class SaveGameData
{
    [SerializeField]
    public TileData[] tileArray;
    [SerializeField]
    public int Score;
    [SerializeField]
    public int DiceRollsLeft;
    [SerializeField]
    public int Lifes;
    [SerializeField]
    public int BoardsCleared;
    [SerializeField]
    public int DiceRolled;
    [SerializeField]
    public int TilesEliminated;
    [SerializeField]
    public int HighestSinglePoints;
    [SerializeField]
    public GlobalManager.GameHardness Difficulty;
    /// <summary>
    /// One "name;roll;used;enabled;usable" entry per die.
    /// </summary>
    [SerializeField]
    public string[] DiceString;

    /// <summary>
    /// The empty constructor leaves every field at its default: null arrays, zero counts and the
    /// enum's zero value.
    /// </summary>
    public SaveGameData()
    {
    }

    public SaveGameData(TileData[] tiles, int score, int diceRollsLeft, int lifes, int boardsCleared, int diceRolled,
        int tilesEliminated, int highestSinglePoints, GlobalManager.GameHardness difficulty, string[] dice)
    {
        // The arrays are kept by reference, so later changes to the caller's arrays show up in
        // this snapshot.
        this.tileArray = tiles;
        this.Score = score;
        this.DiceRollsLeft = diceRollsLeft;
        this.Lifes = lifes;
        this.BoardsCleared = boardsCleared;
        this.DiceRolled = diceRolled;
        this.TilesEliminated = tilesEliminated;
        this.HighestSinglePoints = highestSinglePoints;
        this.Difficulty = difficulty;
        this.DiceString = dice;
    }

    /// <summary>
    /// Every tile's TileData, in the field's order.
    /// </summary>
    public static TileData[] SerializeTiles(TileField tileField)
    {
        var tiles = new List<TileData>();
        foreach (Tile tile in tileField)
            tiles.Add(tile.tileData);
        return tiles.ToArray();
    }

    public static string[] SerializeDice(Dice[] dice)
    {
        var entries = new string[dice.Length];
        for (int i = 0; i < dice.Length; i++)
            entries[i] = string.Join(";", dice[i].name, dice[i].actualDiceRoll, dice[i].hasAlreadyBeenUsed,
                dice[i].isEnabledBySettings, dice[i].isUsable);
        return entries;
    }

    public int GetRowAndColCount()
    {
        return GetSettings().TileCount;
    }

    public int GetDiceCounts()
    {
        return GetSettings().DiceCount;
    }

    public int GetInitNumbersOfDiceRolls()
    {
        return GetSettings().DiceRollCount;
    }

    private GameSettings GetSettings()
    {
        // Each getter builds a new GameSettings, and its result depends only on Difficulty.
        var settings = new GameSettings();
        settings.SetGameSetting(Difficulty);
        return settings;
    }
}
