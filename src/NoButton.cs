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
		// Color takes values from 0 to 1, so values above 1 are out of range here.
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 240, 0);
	}

	private void OnMouseExit()
	{
		this.gameObject.GetComponent<SpriteRenderer>().color = new Color(255, 255, 255);
	}

}
