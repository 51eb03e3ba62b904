/*
 * Sets the Wins and Score labels once in Start, indexing LanguageManager's dictionary entries by
 * the current language identifier.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerLanguageChanger : MonoBehaviour
{
    public Text Wins;
    public Text Score;

    void Start()
    {
        int languageindex = LanguageManager.Instance.GetLanguageIdentifier();
        Wins.text = LanguageManager.Instance.Dictionary["FourWinsWins"][languageindex];
        Score.text = LanguageManager.Instance.Dictionary["GameScore"][languageindex];
    }

    void Update()
    {
        
    }
}
