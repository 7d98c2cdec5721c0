/*
 * One named countdown. StartTimer and RestartTimer run it from its full length and call the start
 * callback; while it runs, each frame calls the tick callback, and reaching zero calls the end
 * callback. restTimeInFormat shows what is left as mm:ss.
 */
using System;

public class UFTimer
{
    public UFTimerName timerName;
    public float duration;
    public float restTime;
    public bool isRunning;

    Action onStart, onTick, onPause, onEnd;

    public UFTimer(UFTimerName timerName, float duration)
    {
        this.timerName = timerName;
        this.duration = duration;
    }

    public string restTimeInFormat
    {
        get
        {
            int seconds = (int)Math.Ceiling(restTime);
            return (seconds / 60).ToString("D2") + ":" + (seconds % 60).ToString("D2");
        }
    }

    public void BindingTimerEvent(Action start, Action tick, Action pause, Action end)
    {
        onStart = start;
        onTick = tick;
        onPause = pause;
        onEnd = end;
    }

    public void StartTimer()
    {
        restTime = duration;
        isRunning = true;
        if (onStart != null) onStart();
    }

    public void RestartTimer()
    {
        StartTimer();
    }

    public void Tick(float deltaTime)
    {
        if (!isRunning) return;
        restTime -= deltaTime;
        if (restTime <= 0)
        {
            restTime = 0;
            isRunning = false;
            if (onEnd != null) onEnd();
            return;
        }
        if (onTick != null) onTick();
    }
}
