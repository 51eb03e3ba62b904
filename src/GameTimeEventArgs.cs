/*
 * Event data carrying one flag that tells listeners whether the timer has finished.
 */
using System;

public class GameTimeEventArgs : EventArgs
{
    public bool hasTimerFinished;
}
