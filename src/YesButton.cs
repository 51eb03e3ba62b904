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
		// Color takes 0..1 components, so these values clamp and show as full white plus yellow
		// tint.
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 240, 0);
	}
	
	void OnMouseExit()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
	}
}
