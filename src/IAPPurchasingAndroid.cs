using UnityEngine;
using UnityEngine.Purchasing;
using System;
using UnityEngine.Purchasing.Security;

public class IAPPurchasingAndroid : MonoBehaviour, IStoreListener, IPurchasing
{
    private static IAPPurchasingAndroid _Instance;

    private static IStoreController m_StoreController;

    IAppleExtensions m_AppleExtensions;

    private static IExtensionProvider m_StoreExtensionProvider;
	
    private bool InternetAvailable;

    public event System.Action<bool> OnBuyProductEvent;

    CrossPlatformValidator validator;

    public bool AlreadyPurchase
    {
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("ZSAlreadyPurchase", 1);
            }
        }
        get
        {
            return PlayerPrefs.GetInt("ZSAlreadyPurchase", 0) == 1 ? true : false;
        }
    }

    #region IPurchasing

    public void Initial()
    {
        InitPurchasing();
    }

    #endregion

    #region Initial

    //初始化内购模块，1.获取ProductID，2.初始化购买环境
    public void InitPurchasing()
    {
        var module = StandardPurchasingModule.Instance();

        var builder = ConfigurationBuilder.Instance(module);

        if (ItemsData.itemsInfo != null)
        {
            foreach (var info in ItemsData.itemsInfo)
            {
                Debug.Log(info.Value.itemID);
                builder.AddProduct(info.Value.itemID, ProductType.Consumable);
            }
        }

        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        SDKController.SDKLog("初始化成功", "IAP");

        m_StoreController = controller;

        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();

        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);

        InternetAvailable = true;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        SDKController.SDKLog("初始化失败 - " + error.ToString(), "IAP");

        InternetAvailable = false;

        switch (error)
        {
            case InitializationFailureReason.AppNotKnown:
                break;
            case InitializationFailureReason.NoProductsAvailable:
                break;
            case InitializationFailureReason.PurchasingUnavailable:
                break;
        }
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        SDKController.SDKLog("购买失败", "IAP");

        if (OnBuyProductEvent != null)
        {
            OnBuyProductEvent(false);
        }
    }

    void OnDeferred(Product item)
    {
        Debug.Log("购买延迟");
    }

    public void OnPurchaseItem(string itemID, System.Action<bool> callBack)
    {

        SDKController.SDKLog("发起购买:" + itemID, "IAP");


        //购买删广告
        m_StoreController.InitiatePurchase(itemID);

        OnBuyProductEvent = callBack;

    }

    #endregion

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        bool validPurchase = true;

#if (UNITY_ANDROID || UNITY_IOS || UNITY_STANDALONE_OSX) && !UNITY_EDITOR
        try
        {
            validator.Validate(e.purchasedProduct.receipt);
        }
        catch (IAPSecurityException)
        {
            validPurchase = false;
        }
#endif

        if (!validPurchase)
        {
            SDKController.SDKLog("购买失败", "IAP");

            if (OnBuyProductEvent != null)
            {
                OnBuyProductEvent(false);
            }

            return PurchaseProcessingResult.Complete;
        }

        SDKController.SDKLog("购买成功", "IAP");

        OnPurchaseSuccess();

        if (OnBuyProductEvent != null)
        {
            OnBuyProductEvent(true);
        }

        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseSuccess()
    {
        AlreadyPurchase = true;
    }
}
