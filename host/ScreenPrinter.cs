// The stand-in for the rendered screen: `show` prints the texts, dice, operator, overlays and board.
using System.IO;
using System.Linq;
using MathManiac.FourWins;
using UnityEngine;
using UnityEngine.UI;

public static class ScreenPrinter
{
    /// <summary>
    /// Prints the scene name and engine time to two decimals. Then it goes through the active
    /// objects in Engine.Objects order, and one object can print several lines. The board follows
    /// last.
    /// </summary>
    public static void Show(TextWriter output)
    {
        output.WriteLine("--- " + Engine.ActiveScene + " at " + Engine.Time.ToString("0.00") + " s");
        var visible = Engine.Objects.Where(go => go.activeInHierarchy).ToList();
        foreach (var go in visible)
        {
            if (go.GetComponent<Text>() is Text text && text.text != "")
                output.WriteLine(go.name + ": " + text.text.Replace("\r", "").Replace("\n", " / "));
            if (go.GetComponent<InputField>() is InputField field)
                output.WriteLine(go.name + ": [" + field.text + "]" + (field.interactable ? "" : " (disabled)"));
            if (go.GetComponent<Toggle>() is Toggle toggle)
                output.WriteLine(go.name + ": " + (toggle.isOn ? "on" : "off") + (toggle.interactable ? "" : " (disabled)"));
            if (go.GetComponent<Dice>() != null || go.GetComponent<FourWinsDice>() != null || go.GetComponent<TutorialDices>() != null)
                output.WriteLine(go.name + ": " + go.GetComponent<Image>().sprite?.name);
            if (go.GetComponent<RectTransform>() != null)
                output.WriteLine("overlay: " + go.name);
            if (go.GetComponent<Player>() is Player player)
                output.WriteLine(go.name + " colour: " + ColorName(player.PlayerColor));
            // An operator counts as chosen when its sprite name ends in "selected", following the
            // naming in Kit.OperatorSprites.
            if (Kit.Operators.Contains(go.name) && go.GetComponent<Image>()?.sprite?.name.EndsWith("selected") == true)
                output.WriteLine("operator: " + go.name);
        }

        var tiles = visible.Select(go => go.GetComponent<Tile>()).Where(tile => tile != null).ToList();
        // Tiles are grouped into rows by y rounded to two decimals. Rows print from the highest y
        // down, and tiles within a row from left to right, each cell five characters wide.
        foreach (var row in tiles.GroupBy(tile => System.Math.Round(tile.transform.position.y, 2)).OrderByDescending(row => row.Key))
            output.WriteLine(string.Concat(row.OrderBy(tile => tile.transform.position.x).Select(Cell)));
    }

    /// <summary>
    /// The name the game's Colors class gives the colour.
    /// </summary>
    private static string ColorName(Color color)
    {
        // Looks for a public field of Colors whose value equals the colour exactly. Without a
        // match, Color.ToString is printed.
        var named = typeof(Colors).GetFields().FirstOrDefault(field => (Color)field.GetValue(null) == color);
        return named?.Name ?? color.ToString();
    }

    /// <summary>
    /// A number, "--" for a cleared tile, or its owner (P1, P2) for a claimed one.
    /// </summary>
    private static string Cell(Tile tile)
    {
        // Ownership is checked before the blurred state. "Player1" becomes "P1", padded to "
        // P1".
        if (tile.player != null)
            return tile.player.name.Replace("Player", "P").PadLeft(5);
        if (tile.tileData.isBlured)
            return "--".PadLeft(5);
        return tile.GetComponent<SpriteRenderer>().sprite.name.PadLeft(5);
    }
}
