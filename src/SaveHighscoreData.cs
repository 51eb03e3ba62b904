/*
 * Holds the five per-difficulty highscore arrays in private fields that Unity's serializer can
 * read and write, converting between those fields and one jagged array.
 */
using UnityEngine;
using System;

[Serializable]
public class SaveHighscoreData
{
    [SerializeField]private HighscoreField[] veryeasy;
    [SerializeField] private HighscoreField[] easy;
    [SerializeField] private HighscoreField[] medium;
    [SerializeField] private HighscoreField[] hard;
    [SerializeField] private HighscoreField[] challenge;

    /// <summary>
    /// The array passed in must hold at least five entries in the order very easy, easy, medium,
    /// hard, challenge. The inner arrays are stored as references.
    /// </summary>
    public void SetArraysForSaving(HighscoreField[][] highscoreFields)
    {
        veryeasy = highscoreFields[0];
        easy = highscoreFields[1];
        medium = highscoreFields[2];
        hard = highscoreFields[3];
        challenge = highscoreFields[4];
        Debug.Log(veryeasy[0].Name);
    }
    /// <summary>
    /// Returns the arrays in the same order that SetArraysForSaving takes them.
    /// </summary>
    public HighscoreField[][] GetArraysForLoading()
    {
        return new HighscoreField[][] { veryeasy, easy, medium, hard, challenge};
    }
    
    
    public SaveHighscoreData()
    {
        
    }
}
