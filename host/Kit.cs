// Helpers for the scene builders: objects, texts, buttons and blank placeholder sprites named by
// what they show.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Kit
{
    public static readonly string[] Operators = { "Plus", "Minus", "Multiply", "Divide" };

    public static GameObject Object(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        return go;
    }

    public static Text Text(string name, GameObject parent = null, string text = "")
    {
        var label = Object(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Button Button(string name, UnityAction onClick, GameObject parent = null)
    {
        var button = Object(name, parent).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public static Image Image(string name, Sprite sprite, GameObject parent = null)
    {
        var image = Object(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    public static Sprite Sprite(string name)
    {
        return new Sprite { name = name };
    }

    public static Sprite[] Sprites(int count, Func<int, string> name)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = Sprite(name(i));
        return sprites;
    }

    public static Sprite[] DieFaces(int count)
    {
        return Sprites(count, i => i.ToString());
    }

    /// <summary>
    /// Sprites 0 to 200 show their number, 201 a cleared tile and 202 a claimed one.
    /// </summary>
    public static Sprite[] TileNumbers()
    {
        return Sprites(203, i => i == 201 ? "cleared" : i == 202 ? "claimed" : i.ToString());
    }

    /// <summary>
    /// Plus, minus, multiply and divide, each plain then selected.
    /// </summary>
    public static Sprite[] OperatorSprites()
    {
        return Sprites(8, i => Operators[i / 2] + (i % 2 == 1 ? " selected" : ""));
    }

    /// <summary>
    /// The Plus, Minus, Multiply and Divide buttons, each showing its plain sprite.
    /// </summary>
    public static void OperatorButtons(Sprite[] sprites, params UnityAction[] onClick)
    {
        for (int i = 0; i < Operators.Length; i++)
            Image(Operators[i], sprites[2 * i]).gameObject.AddComponent<Button>().onClick.AddListener(onClick[i]);
    }

    /// <summary>
    /// The board's tile, a prefab outside the scene.
    /// </summary>
    public static GameObject TilePrefab()
    {
        var tile = Object("Tile");
        tile.AddComponent<SpriteRenderer>();
        tile.AddComponent<Tile>().numbers = TileNumbers();
        return Engine.MakePrefab(tile);
    }

    public static void Camera()
    {
        var camera = Object("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
    }

    public static void BetaBanner()
    {
        var banner = Text("BetaBanner", null, "Beta");
        banner.gameObject.AddComponent<BetaBannerManager>();
    }

    /// <summary>
    /// A panel hidden at first, sized by a RectTransform.
    /// </summary>
    public static GameObject Overlay(string name)
    {
        var overlay = Object(name);
        overlay.AddComponent<RectTransform>();
        return overlay;
    }
}
