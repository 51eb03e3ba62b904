/*
 * Lets one player pick one of six colors while keeping the two players' colors distinct. Each
 * controller is paired with an Opponent controller. A pick tints this side's name text and input
 * field, records the color in SettingsController, and tells the opponent to hide the button at
 * that index while re-showing the one it hid before.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class PlayerColorController : MonoBehaviour
{
    

    public Button[] ColorButtons;
    public PlayerColorController Me;
    public PlayerColorController Opponent;
    public Text PlayerText;
    public InputField Field;

    int lastDeactivatedIndex;

    public SettingsController settings;

    void Start()
    {
        ColorButtons[0].GetComponent<ButtonColorController>().myColor = Colors.FourWinsRed;
        ColorButtons[1].GetComponent<ButtonColorController>().myColor = Colors.ApplyColorGreen;
        ColorButtons[2].GetComponent<ButtonColorController>().myColor = Colors.FourWinsYellow;
        ColorButtons[3].GetComponent<ButtonColorController>().myColor = Colors.FourWinsBlue;
        ColorButtons[4].GetComponent<ButtonColorController>().myColor = Colors.FourWinsOrange;
        ColorButtons[5].GetComponent<ButtonColorController>().myColor = Colors.FourWinsPurple;

        for (int i = 0; i < ColorButtons.Length; i++)
        {
            // A fresh copy per iteration gives each listener its own index. Capturing i directly
            // would leave every listener reading the value i has after the loop.
            int x = i;
            ColorButtons[i].onClick.AddListener( delegate { ColorButtonPressed(ColorButtons[x].GetComponent<ButtonColorController>().myColor); });
            
        }

        int colorIndex;
        // The side is told apart by the opponent's object name. The player whose opponent is
        // Player2Object draws index 3 to 5, the other draws 0 to 2 (the integer Random.Range
        // excludes its upper bound), so the starting colors cannot collide.
        if (Opponent.name == "Player2Object")
        {
            colorIndex = Random.Range(3, 6);
            SetColor(colorIndex);
            Opponent.DeactivateColor(colorIndex);
        }
        else
        {
            colorIndex = Random.Range(0, 3);
            SetColor(colorIndex);
            Opponent.DeactivateColor(colorIndex);
        }
    }

    public void SetColor(int colorIndex)
    {
        Color color = ColorButtons[colorIndex].GetComponent<ButtonColorController>().myColor;
        PlayerText.color = color;
        Field.GetComponent<Image>().color = color;
        Field.GetComponentsInChildren<Text>()[1].color = color;
        if (Opponent.name == "Player2Object")
        {
            settings.SetPlayerColor(0, color);
        }
        else
        {
            settings.SetPlayerColor(1, color);
        }
            
    }

    public void DeactivateColor(int colorIndex)
    {
        // lastDeactivatedIndex starts at 0, so the first call simply re-shows button 0.
        ActivateColor(lastDeactivatedIndex);
        ColorButtons[colorIndex].gameObject.SetActive(false);
        lastDeactivatedIndex = colorIndex;
    }

    public void ActivateColor(int colorIndex)
    {
        ColorButtons[colorIndex].gameObject.SetActive(true);
    }

    public void ColorButtonPressed(Color color)
    {
        int i = 0;
        // The index is found by color equality. Each button passes its own color, so its own index
        // is found unless an earlier button holds the same color.
        for (i = 0; i < ColorButtons.Length; i++)
        {
            if (ColorButtons[i].GetComponent<ButtonColorController>().myColor == color) break;
        }
        SetColor(i);
        Opponent.DeactivateColor(i);
    }

    void Update()
    {
        
    }
}
