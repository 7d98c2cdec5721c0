/*
 * Keeps the named countdowns and advances the running ones every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class UFTimerManager : MonoBehaviour
{
    Dictionary<UFTimerName, UFTimer> timers = new Dictionary<UFTimerName, UFTimer>();

    public UFTimer CreateTimer(UFTimerName timerName, float duration)
    {
        UFTimer timer = new UFTimer(timerName, duration);
        // Assigning through the indexer replaces any timer already under this name, so the old
        // instance is no longer ticked here.
        timers[timerName] = timer;
        return timer;
    }

    public void RemoveTimer(UFTimerName timerName)
    {
        timers.Remove(timerName);
    }

    void Update()
    {
        // The loop walks a copy, so CreateTimer or RemoveTimer called during a Tick cannot break
        // it, and a timer removed mid-loop still ticks this frame.
        foreach (UFTimer timer in new List<UFTimer>(timers.Values))
        {
            timer.Tick(Time.deltaTime);
        }
    }
}
