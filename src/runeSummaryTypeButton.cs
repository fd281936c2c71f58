/*
 * Animates a rune group tab. setSelected raises one of two flags, and Update then changes the fill
 * of the two child sprites by 0.05 per frame: down to 0 when selected and up to 0.5 when not. The
 * fill is clamped and the animation stops at either end. The child sprites are looked up by name
 * in Start, so they must exist. A click asks the controller to show the tab's group.
 */
using UnityEngine;

public class runeSummaryTypeButton : MonoBehaviour {

	private const float spriteFillRate = 0.05f;

	public Rune.RuneGameList type;
	public runeSummaryController controller;

	private bool selectFlg;
	private bool unSelectFlg;


	private UISprite sprite1;
	private UISprite sprite2;

	// .......................................
	private void Start()
	{
		sprite1 = this.transform.FindChild("Sprite_On1").GetComponent<UISprite>();
		sprite2 = this.transform.FindChild("Sprite_On2").GetComponent<UISprite>();
	}
	
	// .......................................
	private void Update()
	{
		if(selectFlg)
		{
			sprite1.fillAmount -= spriteFillRate;
			sprite2.fillAmount -= spriteFillRate;
			
			// Starting from 0.5, the fill reaches 0 after about ten frames and is clamped there.
			if(sprite1.fillAmount <= 0 || sprite2.fillAmount <= 0)
			{
				selectFlg = false;
				sprite1.fillAmount = 0.0f;
				sprite2.fillAmount = 0.0f;
			}
		}
		
		if(unSelectFlg)
		{
			sprite1.fillAmount += spriteFillRate;
			sprite2.fillAmount += spriteFillRate;
			
			if(sprite1.fillAmount >= 0.5 || sprite2.fillAmount >= 0.5)
			{
				unSelectFlg = false;
				sprite1.fillAmount = 0.5f;
				sprite2.fillAmount = 0.5f;
			}
		}
	}

	// .....................................
	private void OnClick()
	{
		// isInit true lets the controller jump to the page holding the selected rune when it
		// belongs to this group.
		controller.setDisplayType(type, true);
	}

	// .....................................
	public void setSelected(bool isSelect)
	{
		selectFlg = isSelect;
		unSelectFlg = !isSelect;
	}
}
