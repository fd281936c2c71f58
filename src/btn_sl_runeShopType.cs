/*
 * Drives a rune shop category button. A click asks the linked list view to show this button's rune
 * category. setSelected starts a per-frame fill animation on two child sprites, draining them to 0
 * when selected and refilling them to 0.5 when deselected.
 */
using UnityEngine;

public class btn_sl_runeShopType : MonoBehaviour {
	/// <summary>
	/// At 0.05 per frame, moving between 0 and 0.5 takes ten frames; each animation stops as soon
	/// as either sprite reaches its end value.
	/// </summary>
	private float spriteFillRate = 0.05f;
	
	public Rune.RuneGameList runeType;
	public ListView_RuneShop scrollView;
	private UISprite sprite1;
	private UISprite sprite2;
	private bool selectFlg;
	private bool unSelectFlg;
	
	void Start () {
		sprite1 = this.transform.FindChild("Sprite_On1").GetComponent<UISprite>();
		sprite2 = this.transform.FindChild("Sprite_On2").GetComponent<UISprite>();
	}
	
	void Update () {
		if(selectFlg){
			sprite1.fillAmount -= spriteFillRate;
			sprite2.fillAmount -= spriteFillRate;
			if(sprite1.fillAmount <= 0 || sprite2.fillAmount <= 0){
				selectFlg = false;
				sprite1.fillAmount = 0;
				sprite2.fillAmount = 0;
			}
		}
		if(unSelectFlg){
			sprite1.fillAmount += spriteFillRate;
			sprite2.fillAmount += spriteFillRate;
			if(sprite1.fillAmount >= 0.5 || sprite2.fillAmount >= 0.5){
				unSelectFlg = false;
				sprite1.fillAmount = 0.5f;
				sprite2.fillAmount = 0.5f;
			}
		}
	}
	
	void OnClick(){
		scrollView.setDisplayData(runeType);
	}
	
	public void setSelected(bool isSelect){
		selectFlg = isSelect;
		unSelectFlg = !isSelect;
	}
}
