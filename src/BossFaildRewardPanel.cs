/*
 * Hides this panel two seconds after each activation, using a coroutine started from OnEnable.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class BossFaildRewardPanel : MonoBehaviour
{
    void OnEnable() 
    {
        StartCoroutine(WaitForDisappear());
    }

    IEnumerator WaitForDisappear()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
}
