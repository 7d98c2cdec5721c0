/*
 * Builds and refreshes the scrolling list of mercenaries that can be hired or upgraded. Loading
 * takes the mercenary list from the shared game data, finds the menu's UI elements through the
 * base class, and creates one row per mercenary, but only the first time. Each row stores its list
 * index as its id. UpdateItemState compares that index with the player's newest hired mercenary
 * and coin total to color, price and enable the row. UpdateAllItemStates reruns it for every row
 * when a purchase-success event fires. Hero rows also get special-upgrade icons, and clicking
 * their image raises an event carrying the hero's index.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UIMercenaryMenu : UICommonMenu
    {
        /// <summary>
        /// Set by Loading. GenerateItems and UpdateItemState both index its items list, so Loading
        /// has to run before rows are built or refreshed.
        /// </summary>
        private MercenaryInformation mercenaryInfo;

		private void Awake()
		{
            base.Awake();
        }

        private void Start()
        {
            // Closing is left to whatever listens for the CloseMenu event; this component only
            // raises it.
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseMenu(); });
            // A successful purchase refreshes every row, not just the bought one, because the coin
            // total feeds the buy-button state of every row.
            EventManager.StartListening("BuyMercenarySuccessfully", UpdateAllItemStates);
        }

        public void Loading()
        {
            mercenaryInfo = Singleton<GameData>.GetInstance().mercenaryInformation;
            AutoFindElementsByType();
            GenerateItems();
        }

        /// <summary>
        /// Rows are created only while the container is empty, so later Loading calls leave
        /// existing rows untouched and do not refresh them.
        /// </summary>
        protected override void GenerateItems()
        {
            if (allItems.transform.childCount == 0)
            {
                // Content height is the row spacing's magnitude times the row count. For example,
                // a deltaPosition.y of -120 with 10 mercenaries gives 1200, so the scroll area
                // covers every row.
                content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, Mathf.Abs(deltaPosition.y) * mercenaryInfo.items.Count);
                for (int i = 0; i < mercenaryInfo.items.Count; i++)
                {
                    MercenaryItem item = mercenaryInfo.items[i];
                    GameObject newMenuItem = GameObjectUtil.Instantiate(menuItemPrefab, Vector3.zero, null);
                    // The id is the index into both mercenaryInfo.items and the player's
                    // mercenaryLevels. UpdateAllItemStates reads it back rather than relying on
                    // child order.
                    newMenuItem.GetComponent<MercenaryMenuItem>().id = i;
                    // Passing false keeps local transform values relative to the new parent, so
                    // the local position set next is measured inside the list.
                    newMenuItem.transform.SetParent(allItems.transform, false);
                    newMenuItem.transform.localPosition = basePosition + i * deltaPosition;
                    newMenuItem.GetComponent<MercenaryMenuItem>().SetImage(item.sprite);
                    newMenuItem.GetComponent<MercenaryMenuItem>().SetNameText(XLocalization.Get(item.name));
                    
                    // Non-hero rows show capacity and an empty damage text. Hero rows show no
                    // capacity; they get upgrade icons instead, and their damage is filled in by
                    // UpdateItemState.
                    if (item.type != MercenaryItemType.HERO)
                    {
                        newMenuItem.GetComponent<MercenaryMenuItem>().SetNameText(XLocalization.Get(item.name));
                        newMenuItem.GetComponent<MercenaryMenuItem>().SetDmgText(string.Empty);
                        newMenuItem.GetComponent<MercenaryMenuItem>().SetCapacity(item.capacity);
                    }
                    else
                    {
                        newMenuItem.GetComponent<MercenaryMenuItem>().SetCapacity(string.Empty);
                        GameObject specialUpgradeIconHolder = newMenuItem.GetComponent<MercenaryMenuItem>().specialUpgrades;
                        foreach (SpecialUpgradeKind kind in item.upgradeList)
                        {
                            specialUpgradeIconHolder.GetComponent<UISpecialUpgrade>().AddSpecialUpgradeIcon(kind);
                        }
                        // The lambda reads the row's stored id when clicked, so the info menu
                        // receives this hero's index.
                        newMenuItem.GetComponent<MercenaryMenuItem>().image.GetComponent<Button>().onClick.AddListener(() => { OnOpenSpecialUpgradeInfo(newMenuItem.GetComponent<MercenaryMenuItem>().id); });
                    }

                    UpdateItemState(newMenuItem, i);
                }
            }
        }

        public void UpdateAllItemStates(EventInfo info = null)
        {
            foreach (Transform item in allItems.transform)
            {
                int id = item.GetComponent<MercenaryMenuItem>().id;
                UpdateItemState(item.gameObject, id);
            }
        }

        /// <summary>
        /// Rows up to and including the newest hired index count as owned. The row right after it
        /// can be hired, and every later row stays locked.
        /// </summary>
        private void UpdateItemState(GameObject item, int id)
        {
            MercenaryItem mercenaryItem = mercenaryInfo.items[id];
            MercenaryMenuItem mercenaryMenuItem =  item.GetComponent<MercenaryMenuItem>();
            // For example, if the newest hired mercenary is 3, ids 0 to 3 take this owned branch.
            if (id <= Singleton<MyPlayerManager>.GetInstance().GetNewestMercenary())
            {
                mercenaryMenuItem.EnableBackground();
                if (mercenaryItem.type == MercenaryItemType.HERO)
                {
                    // Stored levels are zero-based, so a stored 0 is shown as Lv.1.
                    mercenaryMenuItem.SetNameText("<color=#FFCE00FF>Lv." + (Singleton<MyPlayerManager>.GetInstance().mercenaryLevels[id] + 1).ToString("D") + "</color> " + XLocalization.Get(mercenaryItem.name));
                    // For an owned hero the buy button acts as an upgrade and passes false. Hiring
                    // the next mercenary passes true instead.
                    if (mercenaryItem.upgradeCost <= Singleton<MyPlayerManager>.GetInstance().coinFloat)
                    {
                        mercenaryMenuItem.EnableBuyButton(false);
                    }
                    else
                    {
                        mercenaryMenuItem.DisableBuyButton();
                    }
                    
                    float damage, secondsPerAttack, bulletSpeed;
                    // Damage is calculated for the displayed level (stored level plus one). Only
                    // the damage output is shown on the row.
                    mercenaryItem.CalculateAllIndexes(Singleton<MyPlayerManager>.GetInstance().mercenaryLevels[id] + 1, out damage, out secondsPerAttack, out bulletSpeed);
                    mercenaryMenuItem.SetDmgText(damage);
                }
                else
                {
                    mercenaryMenuItem.VisiblePurchaseButton();
                }

                mercenaryMenuItem.SetCost(mercenaryItem.upgradeCost);
                mercenaryMenuItem.SetDeltaText(mercenaryItem.deltaDamage);
                // Icon unlocking uses the zero-based stored level, not the displayed one.
                mercenaryMenuItem.specialUpgrades.GetComponent<UISpecialUpgrade>().CheckStatesOfIcons(Singleton<MyPlayerManager>.GetInstance().mercenaryLevels[id]);
            }
            else if (id > Singleton<MyPlayerManager>.GetInstance().GetNewestMercenary())
            {
                mercenaryMenuItem.DisableBackground();
                mercenaryMenuItem.VisibleBuyButton();

                // Only the mercenary directly after the newest owned one can be hired, and only if
                // coins cover hireCost. For example, with newest 3, id 4 may be enabled while ids
                // 5 and up are always disabled.
                if (id == Singleton<MyPlayerManager>.GetInstance().GetNewestMercenary() + 1)
                {
                    if (mercenaryItem.hireCost <= Singleton<MyPlayerManager>.GetInstance().coinFloat)
                    {
                        mercenaryMenuItem.EnableBuyButton(true);
                    }
                    else
                    {
                        mercenaryMenuItem.DisableBuyButton();
                    }
                }
                else
                {
                    mercenaryMenuItem.DisableBuyButton();
                }

                mercenaryMenuItem.SetCost(mercenaryItem.hireCost);
                if (mercenaryItem.type == MercenaryItemType.HERO)
                {
                    // An unhired hero shows base damage at Lv.1, and the increment text is
                    // replaced by a Hire label.
                    mercenaryMenuItem.SetDmgText(mercenaryItem.baseDamage);
                    mercenaryMenuItem.SetNameText("<color=white>Lv.1</color> " + XLocalization.Get(mercenaryItem.name));
                    mercenaryMenuItem.SetDeltaText(XLocalization.Get("Hire"));
                }
                else
                {
                    mercenaryMenuItem.SetDeltaText(XLocalization.Get("Buy"));
                }


            }
        }

        private void OnCloseMenu()
        {
            EventManager.TriggerEvent("CloseMenu", null);
        }

        /// <summary>
        /// The hero index is stored under the key "id" in the event payload for whichever listener
        /// opens the info menu.
        /// </summary>
        private void OnOpenSpecialUpgradeInfo(int mercenaryId)
        {
            EventInfo info = new EventInfo();
            info.eventInteger.Add("id", mercenaryId);
            Debug.Log("mercenaryId: " + mercenaryId);
            EventManager.TriggerEvent("OpenSpecialUpgradeInfoMenu", info);
        }
    }
}
