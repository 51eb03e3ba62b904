/*
 * Keeps the score shown on a UI label; Points replaces it and addPoints adds to it, each redrawing
 * the text, which Awake starts at 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardController : MonoBehaviour {

	public Text ScoreBoardText;

	private int actualPoints;

	public void Points(int points)
	{
		actualPoints = points;
		updateScoreBoard();
	}

	public void addPoints(int points)
	{
		actualPoints += points;
		updateScoreBoard();
	}

	private void updateScoreBoard()
	{
		ScoreBoardText.text = actualPoints + "";
	}

	void Awake()
	{
		actualPoints = 0;
		updateScoreBoard();
	}
	
}
