/*
 * A menu item whose buy button raises BuyBullet, carrying the item's stored cost under the key
 * "cost".
 */
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike {
public class EnchantMenuItem : CommonMenuItem {

	// Use this for initialization
    void Start() 
    {
        // Runs in Start, after the base Awake has found buyButton.
        buyButton.GetComponent<Button>().onClick.AddListener(()=>{
            OnBuy(); 
        });
    }

    void OnBuy() {
        EventInfo info = new EventInfo();
        info.eventFloat.Add("cost", itemCost);
        EventManager.TriggerEvent("BuyBullet", info);
    }

}
}
