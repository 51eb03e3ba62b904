using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TileField : MonoBehaviour
{
    [SerializeField]
    public Tile[,] tiles;
    [SerializeField]
    public GameObject myPrefab;
    [SerializeField]
    private int countsPerAxis;
    /// <summary>
    /// builds tiles for a given rowcount and column count
    /// </summary>
    public void BuildTiles (int rowCount, int colCount, int minNumber, int maxNumber)
    {
        this.tiles = new Tile[rowCount, colCount];
        this.createTileField(rowCount, colCount, minNumber, maxNumber);
    }
    /// <summary>
    /// builds tiles for a tile field with the same count on each axis
    /// </summary>
    public void BuildTiles(int numberPerAxis)
    {
        this.countsPerAxis = numberPerAxis;
        this.tiles = new Tile[numberPerAxis, numberPerAxis];
        this.createTileField();
    }
    /// <summary>
    /// creates the actual tile prototype via prefab object
    /// </summary>
    private void createTileField(int xCount, int yCount, int minNumber, int maxNumber)
    {
        // Shifts the first x coordinate right so smaller boards sit more centred; row placement
        // always starts at 1.
        var offsetX = AddjustOffset(xCount);
        var list = new List<int>();
        int remove;
        for (int i = minNumber; i <= maxNumber; i++)
            list.Add(i);
        //1st level
        for (int itX = 0; itX < xCount; itX++)
        {
            //2nd level
            for (int itY = 0; itY < yCount; itY++)
            {
                // Draws without replacement, so every number in the range appears at most once;
                // the range must hold at least xCount*yCount numbers or list[remove] throws once
                // the list runs empty.
                remove = UnityEngine.Random.Range(0, list.Count);
                var instance = Instantiate(myPrefab);
                instance.transform.SetParent(this.transform);
                var tile = instance.GetComponent<Tile>();
                tile.SetNumber(list[remove]);
                tile.AlignCoordinates(itX + offsetX, itY + 1);
                tile.SetTileSprite();
                this.tiles[itX, itY] = tile;
                list.RemoveAt(remove);
            }
        }
    }

    /// <summary>
    /// Offsets per column count, e.g. 7 columns start at x=3, 8 or 9 at x=2, any other count at
    /// x=1.
    /// </summary>
    private int AddjustOffset(int count)
    {
        switch (count)
        {
            case 7:
                return 3;
            case 8:
            case 9:
                return 2;
            case 10:
            case 11:
                return 1;
            default:
                return 1;
        }
    }

    /// <summary>
    /// reshuffles the current tiles
    /// </summary>
    public void ReshuffleTiles(int xCount, int yCount, int minNumber, int maxNumber) 
    {
        var list = new List<int>();
        //generate number list
        int remove;
        for (int i = minNumber; i <= maxNumber; i++)
            list.Add(i);
        //1st level
        for (int itX = 0; itX < xCount; itX++)
        {
            //2nd level
            for (int itY = 0; itY < yCount; itY++)
            {
                // Same draw-without-replacement rule as board creation, so the numbers stay unique
                // after a reshuffle.
                remove = UnityEngine.Random.Range(0, list.Count);
                this.tiles[itX, itY].SetNumber(list[remove]);
                //unblur cell
                this.tiles[itX, itY].tileData.isBlured = false;
                //reset sprite
                this.tiles[itX, itY].SetTileSprite();
                //cleanup
                this.tiles[itX, itY].player = null;
                // Resets any tint left from earlier play back to plain white.
                this.tiles[itX, itY].GetComponent<SpriteRenderer>().color = new Color(1,1,1);
                list.RemoveAt(remove);
            }
        }
    }
    /// <summary>
    /// creates the actual tile prototype via prefab object
    /// </summary>
    private void createTileField()
    {
        // Numbers run from 1 to countsPerAxis squared, e.g. 1..100 on a 10x10 board, so each tile
        // gets a distinct value and all of them are used.
        var list = this.GetNumberList();
        //1st level
        for (int itX = 0; itX < this.countsPerAxis; itX++)
        {
            //2nd level
            for (int itY = 0; itY < this.countsPerAxis; itY++)
            {
                var remove = UnityEngine.Random.Range(0, list.Count);
                var instance = Instantiate(myPrefab);
                instance.transform.SetParent(this.transform);
                var tile = instance.GetComponent<Tile>();
                tile.SetNumber(list[remove]);
                // Coordinates are 1-based; CreateTileOnResume subtracts 1 when it maps saved
                // coordinates back into the array.
                tile.AlignCoordinates(itX + 1, itY + 1);
                tile.SetTileSprite();
                this.tiles[itX, itY] = tile;
                list.RemoveAt(remove);
            }
        }
    }
    /// <summary>
    /// creates the tile prototype from a save game object
    /// </summary>
    public void CreateTileOnResume(SaveGameData save)
    {
        // The saved row/column count must be set before any saved tile is placed, because the
        // array size and later enumeration depend on it.
        this.countsPerAxis = save.GetRowAndColCount();
        this.tiles = new Tile[save.GetRowAndColCount(), save.GetRowAndColCount()];
        foreach (var tileData in save.tileArray)
        {
            var instance = Instantiate(myPrefab);
            instance.transform.SetParent(this.transform);
            var tile = instance.GetComponent<Tile>();
            tile.SetNumber(tileData ._number);
            tile.AlignCoordinates(tileData.xPosition, tileData.yPosition);
            // Blurred tiles are restored through BlurThisTile with no player, so they come back
            // already eliminated.
            if (tileData.isBlured)
                tile.BlurThisTile(null);
            else
                tile.SetTileSprite();
            // Saved positions are 1-based; a position of 0 or one beyond the saved count would
            // index outside the array.
            this.tiles[tileData.xPosition - 1, tileData.yPosition - 1] = tile;                     
        }       
    }
    /// <summary>
    /// reshuffles the current tiles
    /// </summary>
    public void ReshuffleTiles()
    {
        var list = this.GetNumberList();
        //1st level
        for (int itX = 0; itX < this.countsPerAxis; itX++)
        {
            //2nd level
            for (int itY = 0; itY < this.countsPerAxis; itY++)
            {
                var remove = UnityEngine.Random.Range(0, list.Count);
                this.tiles[itX, itY].SetNumber(list[remove]);
                //unblur cell
                this.tiles[itX, itY].tileData.isBlured = false;
                //reset sprite
                this.tiles[itX, itY].SetTileSprite();
                //cleanup
                this.tiles[itX, itY].player = null;
                this.tiles[itX, itY].GetComponent<SpriteRenderer>().color = new Color(1,1,1);
                list.RemoveAt(remove);
            }
        }
    }
    /// <summary>
    /// create an number list with values from 1 to countsPerAxis squared
    /// </summary>
    private List<int> GetNumberList()
    {
        var squaredCount = this.countsPerAxis * this.countsPerAxis;
        var list = new List<int>();
        for (int i = 1; i <= squaredCount; i++)
            list.Add(i);
        return list;
    }
    /// <summary>
    /// this gets the enumerator for the configured tiles in the field
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        // Walks x first and then y, visiting countsPerAxis squared tiles; the counts must match
        // the built array.
        for (int i = 0; i < this.countsPerAxis; i++)
	    {
             for (int j = 0; j < this.countsPerAxis; j++)
	        {
                 yield return tiles[i,j];
	        }
	    }
    }
}
