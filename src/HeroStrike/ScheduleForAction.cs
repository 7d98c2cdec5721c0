using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace HeroStrike {
public class ScheduleForAction : MonoBehaviour
{
    // The unity event that will be invoked after the interval time
    public UnityEvent action;

    // The time between two invoking
    public float intervalTime;

    // When the game is initially running, perform the action or not?
    public bool actionFromStart;


    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Action());
    }


    IEnumerator Action() {
       if (actionFromStart) {
            action.Invoke();
            yield return new WaitForSeconds(intervalTime);
            StartCoroutine(Action());
       } 
       else {
            yield return new WaitForSeconds(intervalTime);
            action.Invoke();
            StartCoroutine(Action());
       }
    }
}
}
