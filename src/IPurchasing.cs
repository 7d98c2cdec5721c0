/*
 * The in-app purchase store as SDKController uses it.
 */
public interface IPurchasing : ISDKManager
{
    bool AlreadyPurchase { get; }
    void OnPurchaseItem(string itemID, System.Action<bool> callBack);
}
