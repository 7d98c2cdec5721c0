/*
 * Computes skill 0's damage once at Start from the skill's level and the player's current damage.
 * Impact then raises HitContinuosly with that damage every 0.1 seconds, up to 20 hits in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BaseFramework;

namespace HeroStrike {
public class Skill0 : MonoBehaviour
{
    private float currentX;
    private int hitNumbers;
    private float damage;
    // Start is called before the first frame update
    void Start()
    {
        hitNumbers = 0;
        SkillItem item = Singleton<GameData>.GetInstance().skillInformation.items[0];
        int level = Singleton<MyPlayerManager>.GetInstance().skillLevels[0];
        // With baseIndex 2, deltaIndex 0.5 and level 3, currentX is 2 + 2 × 0.5 = 3, so each hit
        // deals three times the current damage.
        currentX = item.baseIndex + (level - 1) * item.deltaIndex;
        damage = currentX * Singleton<MyPlayerManager>.GetInstance().CalculateCurrentDamage();
    }

    public void Impact()
    {
        StartCoroutine(HitContinuosly());
    }

    IEnumerator HitContinuosly()
    {
        yield return new WaitForSeconds(0.1f);
        // hitNumbers is reset only in Start, so the cap of 20 covers all Impact calls together;
        // each hit comes 0.1 seconds after the one before.
        if (hitNumbers < 20) {
            hitNumbers ++;
            EventInfo info = new EventInfo();
            info.eventFloat.Add("damage", damage);
            EventManager.TriggerEvent("HitContinuosly", info);
            StartCoroutine(HitContinuosly());
        }
    }
}

}
