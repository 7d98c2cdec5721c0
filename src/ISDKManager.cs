/*
 * An SDK wrapper that SDKController initialises at start.
 */
public interface ISDKManager
{
    void Initial();
}
