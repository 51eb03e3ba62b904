using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameTimeController : MonoBehaviour {

    private float timeRemaining = 10.0f;
    private bool timerIsRunning;
    public Calculations calc;

	// Use this for initialization
	void Start ()
	{
	    timeRemaining = GlobalManager.timeChallengeTime;
	}

    public event EventHandler<GameTimeEventArgs> SecondPassed;

    // Update is called once per frame
    void Update () {
		
	}

    public float GetTimeRemaining
    {
        get { return timeRemaining;}
    }

    /// <summary>
    /// Runs the timer.
    /// </summary>
    public void RunTimer()
    {
        StartCoroutine(ActiveClock());
    }

    /// <summary>
    /// Actual timer coroutine. Publishes events every second. If time has finished, fire an event which will be received by the subscriber - here: calculations.
    /// </summary>
    /// <returns></returns>
    private IEnumerator ActiveClock()
    {
        // The countdown starts only after a 3-second delay. After that, events fire once per
        // real-time second, even while the game is paused, with hasTimerFinished false.
        yield return new WaitForSeconds(3f);

        while (timeRemaining > 0f)
        {
            SecondPassed?.Invoke(this, new GameTimeEventArgs { hasTimerFinished = false});
            yield return new WaitForSecondsRealtime(1f);
            timeRemaining--;
        }

        // When the remaining time reaches zero, one last event fires with hasTimerFinished true.
        SecondPassed?.Invoke(this, new GameTimeEventArgs { hasTimerFinished = true });

			
        yield return new WaitForEndOfFrame();
    }
}
