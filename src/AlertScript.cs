/*
 * A UnityEngine UI dialog. Start stores the instance in the static alert field so other code can
 * reach it. SetUIStyle and SetPanelUI restyle and fill the first child panel, and both button
 * handlers only deactivate the whole object.
 */
using UnityEngine;
using UnityEngine.UI;

public class AlertScript : MonoBehaviour {
    public static AlertScript alert;
    
	// Use this for initialization
	void Start () {
        alert = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetUIStyle(Sprite background, Sprite btnYesSprite, Sprite btnNoSprite)
    {
        transform.GetChild(0).GetComponent<Image>().sprite = background;
        // Finds children named BtnNo and BtnYes under the first child. If a child is renamed or
        // missing, Find returns null and the GetComponent call on it throws.
        transform.GetChild(0).Find("BtnNo").GetComponent<Image>().sprite = btnNoSprite;
        transform.GetChild(0).Find("BtnYes").GetComponent<Image>().sprite = btnYesSprite;
    }

    public void SetPanelUI(string label,string info)
    {
        transform.GetChild(0).Find("Info").GetComponent<Text>().text = info;
        transform.GetChild(0).Find("label").GetComponent<Text>().text = label;
    }
    public void BtnYesOnClick()
    {
        gameObject.SetActive(false);
    }
     public void BtnNoOnClick()
    {
        gameObject.SetActive(false);
    }
}
