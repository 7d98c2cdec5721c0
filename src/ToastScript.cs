/*
 * A toast panel that hides itself. Each time the object is enabled, it schedules
 * HideThisGameObject after DestroyTime seconds, and SetPanelUI and SetBackGround fill its image,
 * text and background.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToastScript : MonoBehaviour {


    public float DestroyTime;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        // Invoke finds the method by its name string, so renaming HideThisGameObject stops the
        // timer from reaching it. Every re-enable schedules a new hide.
        Invoke("HideThisGameObject", DestroyTime);
    }

    void HideThisGameObject()
    {
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	
        
	}

    public void SetPanelUI(Sprite image, string info)
    {
        transform.GetChild(0).Find("Image").GetComponent<Image>().sprite = image;
        transform.GetChild(0).Find("Info").GetComponent<Text>().text = info;
    }

    public void SetBackGround(Sprite background)
    {
        transform.GetComponent<Image>().sprite = background;
    }
}
