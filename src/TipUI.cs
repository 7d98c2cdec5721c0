using UnityEngine;
using UnityEngine.UI;

public class TipUI : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void CloseTip()
    {
        Destroy(transform.parent.gameObject);
    }
}
