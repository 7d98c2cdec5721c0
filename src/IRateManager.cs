/*
 * The rate-us prompt as SDKController uses it.
 */
public interface IRateManager : ISDKManager
{
    bool NeedToShowRate();
    void Rate(System.Action<bool> callback);
}
