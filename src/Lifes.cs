using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the life count, keeps it at zero or above, and updates its display on every change.
/// </summary>
public class Lifes {
    //      Variables 

    private int lifes;
    private LifesLeftController control;
    public event LifeHasVanishedNotify LifeHasVanished;

    protected virtual void OnLifeHasVanished()
    {
        LifeHasVanished?.Invoke();
    }

    //      Properties
    public int LifesLeft
    {
        get
        {
            return lifes;
        }
    }

    // Konstruktoren
    public Lifes(LifesLeftController controller, int count)
    {
        lifes = count;
        control = controller;
        control?.SetLifeLeft(LifesLeft);
    }

    /// <summary>
    /// new on a MonoBehaviour does not give a working scene component, so this overload keeps the
    /// count without a display.
    /// </summary>
    public Lifes(int count) : this(null, count)
    {
    }

	public Lifes() : this(10)
	{
	}


    //      Methods
    
    /// <summary>
    /// Adds a new life if allowed and updates the display.
    /// </summary>
    public void AddLife(bool canAddLife)
    {
        if (canAddLife)
            lifes++;
        control?.SetLifeLeft(LifesLeft);

    }
   
    /// <summary>
    /// Removes a live at the player
    /// </summary>
    public int LoseLife()
    {
        return LoseLife(1);
    }

    public int LoseLife(int count)
    {
        GlobalManager.SoundManager.PlayLifeLost();
        lifes -= count;
		
        // The count is clamped at zero, and the vanished event fires on every loss that reaches
        // zero, not only the first.
        if (lifes <= 0)
        {
            lifes = 0;
            OnLifeHasVanished();
        }
        control?.SetLifeLeft(LifesLeft);
        return lifes;
    }

    public void InitializeLivesAtStart(int count)
    {
        lifes = count;
		control?.SetLifeLeft(LifesLeft);
    }
}
