/*
 * Plays a blinking animation on the boss icon each time it is enabled, and lets callers switch it
 * to the idle clip.
 */
using UnityEngine;
using UnityEngine.UI;


public class BossIconScript : MonoBehaviour
{
    private Animation ani;


    void Awake()
    {
        // Cached in Awake, which runs before OnEnable, so the first Play call has a component to
        // use.
        ani = transform.GetComponent<Animation>();
    }


    private void OnEnable() {
        ani.Play("BossIconBinkAni");
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {

        }
    }


    public void PlayIdleAni() {
        ani.Play("BossImageAni");
    }
}
