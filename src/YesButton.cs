/*
 * Clicking this sprite calls ExitGameScene on the assigned Calculations; hovering tints it yellow,
 * leaving restores white.
 */
using UnityEngine;

public class YesButton : MonoBehaviour 
{
	public Calculations calc;
	void OnMouseUp()
	{
		calc.ExitGameScene ();
	}

	void OnMouseOver()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 240 / 255f, 0);
	}
	
	void OnMouseExit()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
	}
}
