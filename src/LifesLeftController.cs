using UnityEngine;
using UnityEngine.UI;

public class LifesLeftController : MonoBehaviour {

	public Text LifeLeftText;

	public void SetLifeLeft(int i)
	{
		LifeLeftText.text = i + "";
	}

    /// <summary>
    /// Visual indicator that the player has lost..
    /// </summary>
    public void ChangeColorToRed()
    {
        LifeLeftText.color = Colors.ResetColorRed;
    }

    /// <summary>
    /// Flashes a lot.
    /// </summary>
    public void ToggleVisibility()
    {
        LifeLeftText.gameObject.SetActive(!LifeLeftText.gameObject.activeSelf);
    }

    /// <summary>
    /// Sets the text back to visible.
    /// </summary>
    public void ActivateVisibility()
    {
        if (!LifeLeftText.gameObject.activeSelf)
        {
            LifeLeftText.gameObject.SetActive(true);
        }
    }
}
