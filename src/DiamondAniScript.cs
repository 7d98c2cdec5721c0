/*
 * Plays a diamond animation clip chosen from the device model in Language.model, and can destroy
 * its own GameObject when asked.
 */
using UnityEngine;
using UnityEngine.UI;


public class DiamondAniScript : MonoBehaviour
{
    private Animation ani;


    void Start()
    {
        ani = this.gameObject.GetComponent<Animation>();

        // Any model other than these three plays no clip.
        if (Language.model==Model.Android) {
            ani.Play("DiamondAni");
        }
        else if (Language.model == Model.iphoneX) {
            ani.Play("DiamondIphoneXAni");
        }
        else if (Language.model == Model.ipad) {
            ani.Play("DiamondIpadAni");
        }

    }

    // Update is called once per frame
    void Update()
    {
       
    }


    /// <summary>
    /// Destroys the whole GameObject, not only this component.
    /// </summary>
    public void DelectThisGameObject() {
        Destroy(this.gameObject);
    }
}
