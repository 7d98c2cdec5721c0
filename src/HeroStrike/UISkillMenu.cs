/*
 * Lists skills with their level, effect value and upgrade cost, enabling upgrades only when the
 * player has enough coins. Loading reads skill data, finds UI elements and builds one row per
 * skill once. UpdateItemState derives every shown value from the player's stored level, and an
 * upgrade-success event refreshes all rows.
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike
{
    public class UISkillMenu : UICommonMenu
    {
        private SkillInformation skillInfo;

		private void Awake()
		{
            base.Awake();
        }

        private void Start()
        {
            closeButton.GetComponent<Button>().onClick.AddListener(() => { OnCloseMenu(); });
            EventManager.StartListening("UpgradeSkillLevelSuccessfully", UpdateAllItemStates);
        }

        private void Update()
        {
        }

        public void Loading()
        {
            skillInfo = Singleton<GameData>.GetInstance().skillInformation;
            AutoFindElementsByType();
            GenerateItems();
        }

        protected override void GenerateItems()
        {
            if (allItems.transform.childCount == 0)
            {
                content.GetComponent<RectTransform>().sizeDelta = new Vector2(content.GetComponent<RectTransform>().sizeDelta.x, Mathf.Abs(deltaPosition.y) * skillInfo.items.Count);
                for (int i = 0; i < skillInfo.items.Count; i++)
                {
                    SkillItem item = skillInfo.items[i];
                    GameObject newMenuItem = GameObjectUtil.Instantiate(menuItemPrefab, Vector3.zero, null);
                    newMenuItem.GetComponent<SkillMenuItem>().id =  i;
                    newMenuItem.transform.SetParent(allItems.transform, false);
                    newMenuItem.transform.localPosition = basePosition + i * deltaPosition;
                    newMenuItem.GetComponent<SkillMenuItem>().SetImage(item.sprite);
                    // The increment shown is the per-level deltaIndex. It never changes, so it is
                    // set once here rather than on each refresh.
                    newMenuItem.GetComponent<SkillMenuItem>().SetDeltaText(item.deltaIndex);
                    UpdateItemState(newMenuItem, i);
                }
            }
        }

        public void UpdateAllItemStates(EventInfo info = null)
        {
            foreach (Transform item in allItems.transform)
            {
                int id = item.GetComponent<SkillMenuItem>().id;
                UpdateItemState(item.gameObject, id);
            }
        }

        private void UpdateItemState(GameObject item, int id)
        {
            SkillItem skillItem = skillInfo.items[id];
            SkillMenuItem skillMenuItem =  item.GetComponent<SkillMenuItem>();
            // Stored levels are zero-based and the label adds one. The label is gold once the
            // skill has been upgraded and white at the base level.
            int level = Singleton<MyPlayerManager>.GetInstance().skillLevels[id];
            if (level > 0)
            {
                skillMenuItem.SetNameText("<color=#FFCE00FF>Lv." + (level + 1) + "</color> " + XLocalization.Get(skillItem.name));
            }
            else
            {
                skillMenuItem.SetNameText("<color=white>Lv." + (level + 1) + "</color> " + XLocalization.Get(skillItem.name));
            }
                
            // The effect grows linearly. For example, baseIndex 5, deltaIndex 0.5 and stored level
            // 4 give 7.0, printed with one decimal followed by the unit.
            float index = skillItem.baseIndex + level * skillItem.deltaIndex;
            skillMenuItem.SetDescription(XLocalization.Get(skillItem.description) + " (" + index.ToString("F1") + skillItem.indexUnit + ")");
            // The cost scales with the next level. For example, baseCost 100 at stored level 2
            // costs 300.
            float cost = skillItem.baseCost * (level + 1);
            skillMenuItem.SetCost(cost);
            
            skillMenuItem.VisibleBuyButton();

            if (Singleton<MyPlayerManager>.GetInstance().coinFloat >= cost)
            {
                // An affordable skill still at level 0 enables with true; already upgraded skills
                // pass false.
                if (level > 0)
                {
                    skillMenuItem.EnableBuyButton(false);
                }
                else
                {
                    skillMenuItem.EnableBuyButton(true);
                }
            }
            else
            {
                skillMenuItem.DisableBuyButton();
            }
        }

        private void OnCloseMenu()
        {
            EventManager.TriggerEvent("CloseMenu", null);
        }
    }
}
