/*
 * Shows the remaining dice-roll count as plain text in a UI label.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiceRollsLeftController : MonoBehaviour {

	public Text DiceRollsLeftText;

	public void SetDiceRollsLeft(int i)
	{
		DiceRollsLeftText.text = i + "";
	}
}
