/*
 * One board cell: it stores its number and grid position in tileData, draws the number sprite, and
 * is marked cleared by BlurThisTile, which also swaps in a cleared sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tile : MonoBehaviour
{
    public Sprite[] numbers;
    public TileData tileData;
    public Player player;

    public void SetTileSprite()
    {

    }

    public void SetNumber(int i)
    {
        tileData._number = i;
        GetComponent<SpriteRenderer>().sprite = numbers[i];
        transform.localScale = new Vector3(1, 1);
    }

    public void AlignCoordinates(int x, int y)
    {
        tileData.xPosition = x;
        tileData.yPosition = y;
        // Cells sit 1.1 units apart with the whole grid shifted down one cell; for example (2, 3)
        // lands at (2.2, 2.2).
        transform.position = new Vector2(x * 1.1f, y * 1.1f - 1.1f);
    }

    public bool CheckNumbers(int number)
    {
        return number == tileData._number;
    }

    public void BlurThisTile(Player ActualPlayer = null)
    {
        var sr = GetComponent<SpriteRenderer>();
        tileData.isBlured = true;
        player = ActualPlayer;
        sr.sprite = numbers[201];
        if (player != null)
        {
                sr.color = player.PlayerColor;
                sr.sprite = numbers[202];
        }
    }

}
