using UnityEngine;
using BaseFramework;

namespace HeroStrike{
public class SelfDestroy : MonoBehaviour
{
    public bool destroyWhenOutOfScreen;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (destroyWhenOutOfScreen) {
            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);

            if (pos.x < - 0.1f || pos.x > 1.1f || pos.y < -0.1f || pos.y > 1.1f) {
                Destroy();
            }
        }
    }

    public void Destroy() 
    {
        GameObjectUtil.Destroy(gameObject);
    }

}
}
