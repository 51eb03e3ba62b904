/*
 * A sprite button on the exit overlay: clicking it closes the overlay through CancelExit, and
 * hovering tints it yellow.
 */
using UnityEngine;

public class NoButton : MonoBehaviour {

	public Calculations calc;
	
    private void OnMouseUp()
    {
        Debug.Log("Nope");
        calc.CancelExit();
    }
    
    private void OnMouseOver()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 240 / 255f, 0);
	}

	private void OnMouseExit()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
	}

}
