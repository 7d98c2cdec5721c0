/*
 * Lists shop items, priced either in diamonds or as real-money purchases, and keeps their buttons
 * and descriptions in step with the player's diamonds and owned items. Loading reads shop data,
 * finds UI elements including the diamond counter, and builds rows once. UpdateItemState decides
 * for each row whether buying is affordable, whether an already bought AUTO_FIRE or RESET_COOLDOWN
 * item shows a use button, and what description to show. UpdateAllItemStates writes the diamond
 * label and then refreshes every row.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UIShopMenu : UICommonMenu
    {
        private ShopInformation shopInfo;
        /// <summary>
        /// Found by the AutoFindElementsByType override; UpdateAllItemStates writes the player's
        /// diamond count into its Text.
        /// </summary>
        private GameObject diamondText;

		private void Awake()
		{
            base.Awake();
        }

        private void Start()
        {
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseMenu(); });
            // Looks up the scroll content by its hierarchy path and sets it to a zero width delta
            // and a height of 1000.
            RectTransform content = transform.Find("Scroll View/Viewport/Content").GetComponent<RectTransform>();
            content.sizeDelta = new Vector2(0, 1000);
        }

        public void Loading()
        {
            shopInfo = Singleton<GameData>.GetInstance().shopInformation;
            AutoFindElementsByType();
            GenerateItems();
        }

        protected override void GenerateItems()
        {
            if (allItems.transform.childCount == 0)
            {
                // The height uses the full item count, while the loop below builds rows only for
                // the first four items.
                content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, Mathf.Abs(deltaPosition.y) * shopInfo.items.Count);
                // Only indices 0 to 3 get rows, so shopInfo.items needs at least four entries.
                for (int i = 0; i < 4; i++)
                {
                    ShopItem item = shopInfo.items[i];
                    GameObject newMenuItem = GameObjectUtil.Instantiate(menuItemPrefab, Vector3.zero, null);
                    newMenuItem.GetComponent<ShopMenuItem>().id =  i;
                    newMenuItem.transform.SetParent(allItems.transform, false);
                    newMenuItem.transform.localPosition = basePosition + i * deltaPosition;
                    newMenuItem.GetComponent<ShopMenuItem>().SetNameText(XLocalization.Get(item.name));
                    newMenuItem.GetComponent<ShopMenuItem>().SetImage(item.image);

                    
                    // Diamond items show the diamond icon and numeric cost. Other buy types hide
                    // both and show a price label made from "$" plus the cost, passed through
                    // localization.
                    if (item.buyType == BuyType.Diamond)
                    {
                        newMenuItem.GetComponent<ShopMenuItem>().SetCost(item.cost);
                        newMenuItem.GetComponent<ShopMenuItem>().diamondIcon.SetActive(true);
                        newMenuItem.GetComponent<ShopMenuItem>().costText.SetActive(true);
                        newMenuItem.GetComponent<ShopMenuItem>().iapText.SetActive(false);
                    }
                    else
                    {
                        newMenuItem.GetComponent<ShopMenuItem>().diamondIcon.SetActive(false);
                        newMenuItem.GetComponent<ShopMenuItem>().costText.SetActive(false);
                        newMenuItem.GetComponent<ShopMenuItem>().iapText.SetActive(true);
                        newMenuItem.GetComponent<ShopMenuItem>().iapText.GetComponent<Text>().text = XLocalization.Get("$" + item.cost);
                    }

                    UpdateItemState(newMenuItem, i);
                }
            }
        }

        private void UpdateItemState(GameObject item, int id)
        {
            ShopItem shopItem = shopInfo.items[id];
            ShopMenuItem shopMenuItem =  item.GetComponent<ShopMenuItem>();
            float diamond = Singleton<MyPlayerManager>.GetInstance().diamond;
            // The use button is hidden first, so only the AUTO_FIRE and RESET_COOLDOWN branches
            // below can show it again.
            shopMenuItem.InvisibleUseButton();
            if (shopItem.buyType == BuyType.Diamond)
            {
                // Affordability check: for example, 40 diamonds against a cost of 50 disables the
                // button.
                if (diamond < shopItem.cost)
                {
                    shopMenuItem.DisableBuyButton();
                }
                else
                {
                    shopMenuItem.EnableBuyButton(false);
                }

                if (shopItem.itemKind == ItemKind.AUTO_FIRE)
                {
                    // A positive count means the item was already bought, so the row offers Use
                    // instead of Buy.
                    if (Singleton<MyPlayerManager>.GetInstance().hasBuyAutoClick > 0)
                    {
                        shopMenuItem.VisibleUseButton();
                    }
                    else
                    {
                        shopMenuItem.InvisibleUseButton();
                        shopMenuItem.VisibleBuyButton();
                    }
                }


                if (shopItem.itemKind == ItemKind.RESET_COOLDOWN)
                {
                    if (Singleton<MyPlayerManager>.GetInstance().hasBuyResetSkillCountdown > 0)
                    {
                        shopMenuItem.VisibleUseButton();
                    }
                    else
                    {
                        shopMenuItem.InvisibleUseButton();
                        shopMenuItem.VisibleBuyButton();
                    }
                }
            }
            else
            {
                // Non-diamond items are always enabled, because their price is not checked against
                // any in-game balance.
                shopMenuItem.costText.SetActive(false);
                shopMenuItem.iapText.SetActive(true);
                shopMenuItem.EnableBuyButton(false);
            }

            // The lucky-box range comes from the player manager, and the gold item reuses the same
            // maximum as the amount it offers.
            string min = Singleton<MyPlayerManager>.GetInstance().GetMinLuckyBox().ToString("N0");
            string max = Singleton<MyPlayerManager>.GetInstance().GetMaxLuckyBox().ToString("N0");

            if (shopItem.itemKind == ItemKind.LUCKY_BOX)
            {
                string description =  XLocalization.Get("Get") + " " + min + " ~ " + max + " " + XLocalization.Get("Golds");
                shopMenuItem.SetDescription(description);
            }
            else if (shopItem.itemKind == ItemKind.GOLD)
            {
                string description =  XLocalization.Get("Buy") + " " + max + " " + XLocalization.Get("Golds");
                shopMenuItem.SetDescription(description);
            }
            else
            {
                shopMenuItem.SetDescription(XLocalization.Get(shopItem.description));
            }
        }

        public void UpdateAllItemStates(EventInfo info = null)
        {
            diamondText.GetComponent<Text>().text = Singleton<MyPlayerManager>.GetInstance().diamond.ToString();
            foreach (Transform item in allItems.transform)
            {
                int id = item.GetComponent<ShopMenuItem>().id;
                UpdateItemState(item.gameObject, id);
            }
        }


        private void Update()
        {
        }

        private void OnCloseMenu()
        {
            EventManager.TriggerEvent("CloseMenu", null);
        }

        protected override void AutoFindElementsByType()
        {
            base.AutoFindElementsByType();
            // Extends the base lookup with the diamond label; the base call runs first so the
            // shared elements are found as usual.
            diamondText = GetElement(typeof(HeroStrikeUI_Menu_DiamondText));
        }
    }
}
