using UnityEngine;

/// <summary>
/// Plain serializable tile state, used in save games to rebuild a tile's number, 1-based position
/// and blur state.
/// </summary>
[System.Serializable]
public class TileData
{
    /// <summary>
    /// marks whether the card is blurred (already eliminated)
    /// </summary>
    [SerializeField]
    public bool isBlured;
    /// <summary>
    /// represents the displayed number on the card.
    /// </summary>
    [SerializeField]
    public int _number;
    /// <summary>
    /// this is the x position for the card
    /// </summary>
    [SerializeField]
    public int xPosition;
    /// <summary>
    ///  this is the y position for the card
    /// </summary>
    [SerializeField]
    public int yPosition;
    /// <summary>
    /// override constructor to achive on Initialization
    /// </summary>
    public TileData (int Number, int XPos, int YPos, bool IsBlured)
    {
        // Positions are stored 1-based as the tile field uses them, not as array indices.
        this._number = Number;
        this.xPosition = XPos;
        this.yPosition = YPos;
        this.isBlured = IsBlured;
    }
    /// <summary>
    /// basic ctor
    /// </summary>
    public TileData() : this(0, 0 , 0, false)
    {
    }
}
