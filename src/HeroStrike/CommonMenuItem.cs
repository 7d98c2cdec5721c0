/*
 * Base class for one row of a shop menu. Awake finds the row's parts by marker components on its
 * children. Setters then write the image, name, damage, cost and delta texts. When
 * XLocalization.language is "Chinese", each text gets a pixel font and is made 10 points larger,
 * once per text. Other methods tint the background for the current item and switch between the buy
 * and max buttons. Subclasses can replace the lookup, since AutoFindElementsByType is virtual.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using BaseFramework;

namespace HeroStrike {
public class CommonMenuItem : MonoBehaviour {

	// Unique ID these menus have
	public int id; 

	// Could be buff, enhance, skill
	[Header("Buy Button Sprites")]
	public Sprite enableBuyButton;
	public Sprite enableBuyButton2;
	public Sprite disableBuyButton;

	[Header("Menu Item Color")]
	public Color currentColor;
	public Color notCurrentColor;

	[NonSerialized]
	public float itemCost;
	[NonSerialized]
	public GameObject itemBackground, image, nameText, dmgText, buyButton, maxButton, costText, deltaText;
	/// <summary>
	/// One flag per text keeps the +10 size bump from stacking when a setter is called again; the
	/// font itself is loaded again on each call.
	/// </summary>
	bool nameFontEnlarged;
	bool dmgFontEnlarged;
	bool costFontEnlarged;
	bool deltaFontEnlarged;

	// Use this for initialization
	protected void Awake () {
		AutoFindElementsByType();	
		// Rich text lets names passed to SetNameText carry markup such as color tags.
		nameText.GetComponent<Text>().supportRichText = true;
	}

	protected void Start () {
	}


	void Update () {
	}

	public void SetImage(Sprite sprite) {
		image.GetComponent<Image>().sprite = sprite;
	}

	public void SetNameText(string name) {
		if (XLocalization.language == "Chinese") {
			nameText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!nameFontEnlarged) {
				nameText.GetComponent<Text>().fontSize += 10;
				nameFontEnlarged = true;
			}
		}

		nameText.GetComponent<Text>().text = name;
	}

	public void SetDmgText(float dmg) {
		if (XLocalization.language == "Chinese") {
			dmgText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!dmgFontEnlarged) {
				dmgText.GetComponent<Text>().fontSize += 10;
				dmgFontEnlarged = true;
			}
		}
		// Shows "DMG: " followed by dmg as formatted by MathUtil.ReadLongNumber.
		dmgText.GetComponent<Text>().text = "DMG: " + MathUtil.ReadLongNumber(dmg);
	}

	/// <summary>
	/// Shows the caller's text as given, with no "DMG: " prefix.
	/// </summary>
	public void SetDmgText(string text) {
		if (XLocalization.language == "Chinese") {
			dmgText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!dmgFontEnlarged) {
				dmgFontEnlarged = true;
				dmgText.GetComponent<Text>().fontSize += 10;
			}
		}

		dmgText.GetComponent<Text>().text = text;
	}

	public void SetCost(float cost) {
		if (XLocalization.language == "Chinese") {
			costText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!costFontEnlarged) {
				costFontEnlarged = true;
				costText.GetComponent<Text>().fontSize += 10;
			}
		}
		// itemCost keeps the numeric cost for buy handlers; EnchantMenuItem sends it with its
		// BuyBullet event.
		itemCost = cost;
		costText.GetComponent<Text>().text = MathUtil.ReadLongNumber(cost);
	}

	/// <summary>
	/// Stores the numeric cost but shows the caller's label, so the text can differ from the
	/// number.
	/// </summary>
	public void SetCost(float cost, string text) {
		itemCost = cost;
		if (XLocalization.language == "Chinese") {
			costText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!costFontEnlarged) {
				costFontEnlarged = true;
				costText.GetComponent<Text>().fontSize += 10;
			}
		}

		costText.GetComponent<Text>().text = text;
	}

	public void SetDeltaText(float delta) {
		if (XLocalization.language == "Chinese") {
			deltaText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!deltaFontEnlarged) {
				deltaFontEnlarged = true;
				deltaText.GetComponent<Text>().fontSize += 10;
			}
		}
		// Prefixed with "+", so a delta of 5 reads "+5" once formatted.
		deltaText.GetComponent<Text>().text = "+" + MathUtil.ReadLongNumber(delta);
	}

	public void SetDeltaText(string text) {
		if (XLocalization.language == "Chinese") {
			deltaText.GetComponent<Text>().font = Resources.Load("Fonts/方正像素12") as Font;
			if (!deltaFontEnlarged) {
				deltaFontEnlarged = true;
				deltaText.GetComponent<Text>().fontSize += 10;
			}
		}
		// Shown as given, with no "+" prefix.
		deltaText.GetComponent<Text>().text = text;
	}

    public void EnableBackground() {
    	itemBackground.GetComponent<UnityEngine.UI.Image>().color = currentColor;
    }

    public void DisableBackground() {
    	itemBackground.GetComponent<UnityEngine.UI.Image>().color = notCurrentColor;
    }

    /// <summary>
    /// Raises UpdateGoldSuccessfully first, then greys the button. Turning off the Button component
    /// blocks clicks while the button stays visible.
    /// </summary>
    public void DisableBuyButton() {
    	EventManager.TriggerEvent("UpdateGoldSuccessfully", null);
		buyButton.GetComponent<Image>().sprite = disableBuyButton;
		buyButton.GetComponent<Button>().enabled = false;
    }

    /// <summary>
    /// isNewItem true picks the second enabled sprite.
    /// </summary>
    public void EnableBuyButton(bool isNewItem) {
        if (!isNewItem) 
        {
        	buyButton.GetComponent<Image>().sprite = enableBuyButton;
        }
        else
        {
            buyButton.GetComponent<Image>().sprite = enableBuyButton2;
        }
		buyButton.GetComponent<Button>().enabled = true;
    }    

    public void VisibleBuyButton() {
    	// maxButton may be absent from a row and is skipped; buyButton is used without a check, so
    	// it must exist.
    	if (maxButton != null) 
    	    maxButton.SetActive(false);
    	buyButton.SetActive(true);
    }

    public void VisibleMaxButton() {
		if (maxButton != null) 
			maxButton.SetActive(true);
		buyButton.SetActive(false);
	}

	/// <summary>
	/// Any part without a matching marker child is left null.
	/// </summary>
	protected virtual void AutoFindElementsByType() {
		itemBackground = GetElement(typeof(HeroStrikeUI_MenuItem_ItemBackground));
		image = GetElement(typeof(HeroStrikeUI_MenuItem_Image));
		nameText = GetElement(typeof(HeroStrikeUI_MenuItem_NameText));
		dmgText = GetElement(typeof(HeroStrikeUI_MenuItem_DamageText));
		buyButton = GetElement(typeof(HeroStrikeUI_MenuItem_BuyButton));
		maxButton = GetElement(typeof(HeroStrikeUI_MenuItem_MaxButton));
		costText = GetElement(typeof(HeroStrikeUI_MenuItem_CostText));
		deltaText = GetElement(typeof(HeroStrikeUI_MenuItem_DeltaText));
	}

	/// <summary>
	/// Returns the first match among this object and its children, inactive ones included, or null.
	/// </summary>
	protected GameObject GetElement(Type type) 
	{
        if (this.transform.GetComponentInChildren(type, true) != null)
        {
            return this.transform.GetComponentInChildren(type, true).gameObject;
        }
        else
        {
            return null;
        }
	}
}

}
