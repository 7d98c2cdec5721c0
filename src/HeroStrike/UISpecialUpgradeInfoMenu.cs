/*
 * Shows details for one hero's special upgrades: avatar, name and level in the header, and one row
 * per upgrade with its unlock level, name and description. The mercenary list and UI elements are
 * gathered in Awake, so UpdateInfo and GenerateItems can be called with a hero index any time
 * after that. GenerateItems creates rows the first time; on later calls it rewrites the existing
 * rows for the new hero instead of rebuilding them. Closing raises the event that opens the
 * mercenary menu rather than a plain close.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UISpecialUpgradeInfoMenu : UICommonMenu
    {
        private GameObject avatar;
        private GameObject levelText;
        private GameObject nameText;
        private MercenaryInformation mercenaryInfo;

		private void Awake()
		{
            mercenaryInfo = Singleton<GameData>.GetInstance().mercenaryInformation;
            AutoFindElementsByType();
        }

        private void Start()
        {
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseMenu(); });
        }

        public void UpdateInfo(int id)
        {
            MercenaryItem mercenaryItem = mercenaryInfo.items[id];

            avatar.GetComponent<Image>().sprite = mercenaryItem.sprite;
            nameText.GetComponent<Text>().text = XLocalization.Get(mercenaryItem.name);
            // Unlike the mercenary list, this shows the raw stored level without adding one.
            levelText.GetComponent<Text>().text = "Lv." + Singleton<MyPlayerManager>.GetInstance().mercenaryLevels[id];
        }

        public void GenerateItems(int id)
        {
            // The first call creates the rows, so the row count is fixed by the first hero shown.
            if (allItems.transform.childCount == 0)
            {
                List<SpecialUpgradeKind> upgradeList = mercenaryInfo.items[id].upgradeList;
                for (int i = 0; i < upgradeList.Count; i++)
                {
                    SpecialUpgradeKind upgradeKind = upgradeList[i];
                    SpecialUpgradeInfo upgradeInfo = Singleton<GameData>.GetInstance().specialUpgradesInfo.FindSpecialUpgradeByKind(upgradeKind);
                    GameObject newMenuItem = GameObjectUtil.Instantiate(menuItemPrefab, Vector3.zero, null);
                    newMenuItem.transform.SetParent(allItems.transform, false);
                    newMenuItem.transform.localPosition = basePosition + i * deltaPosition;
                    // The row id is the position in the hero's upgrade list and selects the unlock
                    // level below.
                    newMenuItem.GetComponent<SpecialUpgradeMenuItem>().id = i;
                    newMenuItem.GetComponent<SpecialUpgradeMenuItem>().SetImage(upgradeInfo.sprite);
                    int level = 0;
                    // These unlock levels are the same thresholds CheckStatesOfIcons uses;
                    // positions past 7 keep level 0.
                    switch (i)
                    {
                        case 0:
                            level = 20;
                            break;
                        case 1:
                            level = 50;
                            break;
                        case 2:
                            level = 100;
                            break;
                        case 3:
                            level = 200;
                            break;
                        case 4:
                            level = 400;
                            break;
                        case 5:
                            level = 600;
                            break;
                        case 6:
                            level = 800;
                            break;
                        case 7:
                            level = 1000;
                            break;
                    }
                    newMenuItem.GetComponent<SpecialUpgradeMenuItem>().SetNameText("Lv." + level + " " + XLocalization.Get(upgradeInfo.name));
                    newMenuItem.GetComponent<SpecialUpgradeMenuItem>().SetDescription(XLocalization.Get(upgradeInfo.description));
                }
            }
            else
            {
                // Existing rows are reused: each row's id indexes the new hero's upgrade list, so
                // that list needs at least as many entries as there are rows.
                foreach (Transform item in allItems.transform)
                {
                    int specialUpgradeId = item.GetComponent<SpecialUpgradeMenuItem>().id;
                    List<SpecialUpgradeKind> upgradeList = mercenaryInfo.items[id].upgradeList;
                    SpecialUpgradeKind upgradeKind = upgradeList[specialUpgradeId];
                    SpecialUpgradeInfo upgradeInfo = Singleton<GameData>.GetInstance().specialUpgradesInfo.FindSpecialUpgradeByKind(upgradeKind);
                    int level = 0;
                    switch (specialUpgradeId)
                    {
                        case 0:
                            level = 20;
                            break;
                        case 1:
                            level = 50;
                            break;
                        case 2:
                            level = 100;
                            break;
                        case 3:
                            level = 200;
                            break;
                        case 4:
                            level = 400;
                            break;
                        case 5:
                            level = 600;
                            break;
                        case 6:
                            level = 800;
                            break;
                        case 7:
                            level = 1000;
                            break;
                    }
                    item.GetComponent<SpecialUpgradeMenuItem>().SetImage(upgradeInfo.sprite);
                    item.GetComponent<SpecialUpgradeMenuItem>().SetNameText("Lv." + level + " " + XLocalization.Get(upgradeInfo.name));
                    item.GetComponent<SpecialUpgradeMenuItem>().SetDescription(XLocalization.Get(upgradeInfo.description));
                }
            }
        }

        protected override void AutoFindElementsByType()
        {
            base.AutoFindElementsByType();
            avatar = GetElement(typeof(HeroStrikeUI_Menu_Avatar));
            levelText = GetElement(typeof(HeroStrikeUI_Menu_LevelText));
            nameText = GetElement(typeof(HeroStrikeUI_Menu_NameText));
        }

        private void OnCloseMenu()
        {
            // Closing returns the player to the mercenary menu.
            EventManager.TriggerEvent("OpenMercenaryMenu", null);
        }
    }
}
