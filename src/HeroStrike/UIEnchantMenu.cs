/*
 * Builds and refreshes the bullet enchant list. Loading must run first: it caches the bullet data
 * from GameData, finds the child elements, and creates one item per bullet. Each item's look
 * depends on how its index compares with the player's current bullet id: earlier bullets show as
 * maxed, the current one offers its next level, and later ones show base damage with buying
 * disabled. Every item is redrawn when "BuyBulletSuccessfully" fires, and the close button raises
 * "CloseMenu".
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UIEnchantMenu : UICommonMenu
    {
        /// <summary>
        /// Set in Loading; every other method indexes its bullet list and sprites, so it must be
        /// assigned before they run.
        /// </summary>
        private BulletInformation bulletInfo;

        void Awake()
        {
            base.Awake();
        }
        void Start()
        {
            // closeButton is only assigned by AutoFindElementsByType, so Loading has to have run
            // before Start.
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseMenu(); });
            // Each successful purchase re-evaluates the state of every existing item.
            EventManager.StartListening("BuyBulletSuccessfully", UpdateAllItemStates);
        }

        public void Loading()
        {
            bulletInfo = GameData.GetInstance().bulletInformation;
            // The order matters: GenerateItems reads bulletInfo and allItems, which these lines
            // set first.
            AutoFindElementsByType();
            GenerateItems();
        }

        // Update is called once per frame
        void Update()
        {

        }

        protected override void GenerateItems()
        {
            // Items are built only once; a later Loading finds children already present and leaves
            // them, so refreshing goes through UpdateAllItemStates.
            if (allItems.transform.childCount == 0)
            {
                // The content height is |deltaPosition.y| × bullet count, e.g. a spacing of -120
                // with 8 bullets gives 960, so the scroll area fits every row; the width is kept.
                content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x,
                Mathf.Abs(deltaPosition.y) * bulletInfo.allBulletData.bulletData.Count);

                for (int i = 0; i < bulletInfo.allBulletData.bulletData.Count; i++)
                {
                    BulletDetails bulletDetails = bulletInfo.allBulletData.bulletData[i];
                    GameObject newMenuItem = GameObjectUtil.Instantiate(menuItemPrefab, Vector3.zero, null);
                    // The index stored on the item lets UpdateAllItemStates map it back to its
                    // bullet data.
                    newMenuItem.GetComponent<EnchantMenuItem>().id = i;
                    // Passing false keeps the prefab's local layout under the container, so the
                    // localPosition below is relative to it.
                    newMenuItem.transform.SetParent(allItems.transform, false);
                    // Row i sits at basePosition + i × deltaPosition, e.g. base (0,-60) and delta
                    // (0,-120) put row 2 at (0,-300).
                    newMenuItem.transform.localPosition = basePosition + i * deltaPosition;

                    // If there is no sprite for index i, the error is logged and the item still
                    // gets its cost and state.
                    try
                    {
                        newMenuItem.GetComponent<EnchantMenuItem>().SetImage(bulletInfo.allBulletData.bulletSprites[i]);
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogError("索引超出范围，i的值为" + i);
                    }

                    newMenuItem.GetComponent<EnchantMenuItem>().SetCost(bulletDetails.cost);
                    UpdateItemState(newMenuItem, i);
                }
            }
        }

        /// <summary>
        /// 根据购买的子弹更新item状态            
        /// </summary>
        public void UpdateAllItemStates(BaseFramework.EventInfo info = null)
        {
            // Walks the container's children, so it covers exactly the items that GenerateItems
            // made; the event argument is not used.
            foreach (Transform item in allItems.transform)
            {
                int id = item.GetComponent<EnchantMenuItem>().id;
                UpdateItemState(item.gameObject, id);
            }
        }

        private void UpdateItemState(GameObject item, int id)
        {
            var bulletData = bulletInfo.allBulletData.bulletData[id];
            var menuItem = item.GetComponent<EnchantMenuItem>();

            // Bullets before the current one are finished: a dimmed background, the max button and
            // a fixed Lv.10 label.
            if (id < MyPlayerManager.GetInstance().currentBulletId)
            {
                menuItem.DisableBackground();
                menuItem.VisibleMaxButton();

                // Three-part names localize the first two parts joined together and keep the third
                // as is; four-part names are localized whole; any other count leaves the name text
                // unchanged.
                string[] nameParts = bulletData.name.Split(' ');
                if (nameParts.Length == 3)
                {
                    menuItem.SetNameText("<color=#FFCE00FF>Lv.10</color> " + XLocalization.Get(nameParts[0]) + XLocalization.Get(nameParts[1]) + " " + nameParts[2]);
                }
                else if (nameParts.Length == 4)
                {
                    menuItem.SetNameText("<color=#FFCE00FF>Lv.10</color> " + XLocalization.Get(bulletData.name));
                }
            }
            else if (id == MyPlayerManager.GetInstance().currentBulletId)
            {
                // The current bullet is highlighted, and the state of its buy button depends on
                // the player's coins and level.
                menuItem.EnableBackground();
                menuItem.VisibleBuyButton();

                // When the cost is affordable, EnableBuyButton gets false at a level above 0 and
                // true at level 0; when it is not affordable, the button is disabled.
                if (menuItem.itemCost <= MyPlayerManager.GetInstance().coinFloat)
                {
                    if (MyPlayerManager.GetInstance().currentBulletLevel != 0)
                    {
                        menuItem.EnableBuyButton(false);
                    }
                    else
                    {
                        menuItem.EnableBuyButton(true);
                    }
                }
                else
                {
                    menuItem.DisableBuyButton();
                }

                // The label shows the next level: level 3 shows Lv.4, and level 0 shows a white
                // Lv.1.
                if (MyPlayerManager.GetInstance().currentBulletLevel != 0)
                {
                    string[] nameParts = bulletData.name.Split(' ');
                    if (nameParts.Length == 3)
                    {
                        menuItem.SetNameText("<color=#FFCE00FF>Lv." + (MyPlayerManager.GetInstance().currentBulletLevel + 1).ToString()
                        + "</color> " + XLocalization.Get(nameParts[0]) + XLocalization.Get(nameParts[1]) + " " + nameParts[2]);
                    }
                    else if (nameParts.Length == 4)
                    {
                        menuItem.SetNameText("<color=#FFCE00FF>Lv." + (MyPlayerManager.GetInstance().currentBulletLevel + 1).ToString()
                        + "</color> " + XLocalization.Get(bulletData.name));
                    }
                }
                else
                {
                    string[] nameParts = bulletData.name.Split(' ');
                    if (nameParts.Length == 3)
                    {
                        menuItem.SetNameText("<color=white>Lv.1</color> " + XLocalization.Get(nameParts[0]) + XLocalization.Get(nameParts[1]) + " " + nameParts[2]);
                    }
                    else if (nameParts.Length == 4)
                    {
                        menuItem.SetNameText("<color=white>Lv.1</color> " + XLocalization.Get(bulletData.name));
                    }
                }

                // Damage = baseDamage + deltaDamage × level, e.g. base 10, delta 2 and level 3
                // give 16.
                menuItem.SetDmgText(bulletData.baseDamage + bulletData.deltaDamage *
                    MyPlayerManager.GetInstance().currentBulletLevel);

                // Above level 0 the delta is the gain per level; at level 0 it is baseDamage minus
                // the player's current damage.
                if (MyPlayerManager.GetInstance().currentBulletLevel != 0)
                {
                    menuItem.SetDeltaText(bulletData.deltaDamage);
                }
                else
                {
                    menuItem.SetDeltaText(bulletData.baseDamage - MyPlayerManager.GetInstance().CalculateCurrentDamage());
                }
            }
            else
            {
                // Later bullets show base damage, a disabled buy button and the localized "Buy"
                // key as their delta text.
                menuItem.DisableBackground();
                menuItem.VisibleBuyButton();
                menuItem.DisableBuyButton();

                menuItem.SetDmgText(bulletData.baseDamage);

                string[] nameParts = bulletData.name.Split(' ');
                if (nameParts.Length == 3)
                {
                    menuItem.SetNameText("<color=white>Lv.1</color> " + XLocalization.Get(nameParts[0]) + XLocalization.Get(nameParts[1]) + " " + nameParts[2]);
                }
                else if (nameParts.Length == 4)
                {
                    menuItem.SetNameText("<color=white>Lv.1</color> " + XLocalization.Get(bulletData.name));
                }
                menuItem.SetDeltaText(XLocalization.Get("Buy"));
            }
        }

        private void OnCloseMenu()
        {
            // Closing is left to whatever listens for "CloseMenu"; no event data is passed.
            EventManager.TriggerEvent("CloseMenu", null);
        }
    }
}
