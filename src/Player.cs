/*
 * Holds one player's score and win count together with the labels that show them.
 * SetAsActivePlayer tints every label and the bracket sprite in the player's own color, and
 * SetAsDeactivePlayer resets them to chalk white. AddScore and AddWin change a counter and its
 * label together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
    public Text PlayerName;
    public Text PlayerScore;
    public Text PlayerWins;

    public Text PlayerWinText;
    public Text PlayerScoreText;
    public SpriteRenderer Bracket;

    public bool IsAI;

    public Player Opponent;
    public Color PlayerColor;

    public int wins;
    public int score;

    void Start()
    {
        PlayerScore.text = "0";
        PlayerWins.text = "0";
    }

    void Update()
    {
        
    }

    public void SetAsActivePlayer()
    {
        PlayerName.color = PlayerColor;
        PlayerWins.color = PlayerColor;
        PlayerScore.color = PlayerColor;
        PlayerWinText.color = PlayerColor;
        PlayerScoreText.color = PlayerColor;
        Bracket.color = PlayerColor;
    }

    public void SetAsDeactivePlayer()
    {
        PlayerName.color = Colors.WhiteChalkColor;
        PlayerWins.color = Colors.WhiteChalkColor;
        PlayerScore.color = Colors.WhiteChalkColor;
        PlayerWinText.color = Colors.WhiteChalkColor;
        PlayerScoreText.color = Colors.WhiteChalkColor;
        Bracket.color = Colors.WhiteChalkColor;
    }

    /// <summary>
    /// The score accumulates. At 12, AddScore(7) gives 19 and the label shows "19".
    /// </summary>
    internal void AddScore(int factor1)
    {
        Debug.Log("ADD_Score");
        score += factor1;
        PlayerScore.text = score.ToString();
    }

    internal void AddWin()
    {
        Debug.Log("WINADDED");
        wins += 1;
        PlayerWins.text = wins.ToString();
    }
}
