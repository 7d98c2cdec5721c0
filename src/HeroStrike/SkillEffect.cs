/*
 * A skill's visual effect that ends when a FinishSkill event carries its id: effect 0 plays its
 * disappear animation, and any other effect is destroyed at once.
 */
using System;
using UnityEngine;
using BaseFramework;

namespace HeroStrike {
public class SkillEffect : MonoBehaviour
{

    /// <summary>
    /// NonSerialized, so it is neither saved nor shown in the Inspector and must be set in code.
    /// </summary>
    [NonSerialized]
    public int id;

    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
    }
    void Start()
    {
        EventManager.StartListening("FinishSkill", Finish);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void Finish(EventInfo info)
    {
        // An event with no "id" key gives 0, which matches effect 0.
        info.eventInteger.TryGetValue("id", out int skillID);
        if (skillID == id) {
            if (id == 0) {
                animator.SetTrigger("disappear");
            }
            else {
                GameObjectUtil.Destroy(gameObject);
            }
        }
    }
}

}
