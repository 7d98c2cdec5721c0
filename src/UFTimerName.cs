/*
 * Names of the countdowns UFTimerManager runs.
 */
public enum UFTimerName
{
    VideoTimer_Map
}
