/*
 * The kind of device the game runs on; the UI and animations adapt to it.
 */
public enum Model
{
    Android,
    iphone,
    iphoneX,
    ipad
}
