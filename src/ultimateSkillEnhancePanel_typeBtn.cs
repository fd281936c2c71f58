/*
 * Type button in the ultimate skill enhance panel. A click loads the list for this rune type with
 * the control script's rune-level cost, unless the list view is locked. setSelected starts an
 * animation that Update runs each frame, which empties both On sprites when selected or refills
 * them to 0.5 when deselected.
 */
using UnityEngine;

public class ultimateSkillEnhancePanel_typeBtn : MonoBehaviour {

	/// <summary>
	/// Fill step per frame: a full change between 0 and 0.5 takes 0.5 / 0.05 = 10 frames.
	/// </summary>
	private const float spriteFillRate = 0.05f;

	public Rune.RuneGameList type;
	public Monster.MonsterType monsterType;

	public ListView_UltimateSkillEnhanceRuneList scrollView;

	private bool selectFlg;
	private bool unSelectFlg;

	private UISprite sprite1;
	private UISprite sprite2;

	// Use this for initialization
	void Start () {
		sprite1 = transform.FindChild("Sprite_On1").GetComponent<UISprite>();
		sprite2 = transform.FindChild("Sprite_On2").GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {

		if(selectFlg){
			sprite1.fillAmount -= spriteFillRate;
			sprite2.fillAmount -= spriteFillRate;
			// Either sprite reaching the limit stops the animation and clamps both, keeping the
			// two in step.
			if(sprite1.fillAmount <= 0f || sprite2.fillAmount <= 0f){
				selectFlg = false;
				sprite1.fillAmount = 0.0f;
				sprite2.fillAmount = 0.0f;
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
		if(scrollView.getListViewLock()) return;

		scrollView.setDisplayData(type,scrollView.controlScript.gCost_RuneLV);
	}

	public void setSelected(bool isSelect){
		selectFlg = isSelect;
		unSelectFlg = !isSelect;
	}
}
