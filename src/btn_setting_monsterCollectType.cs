/*
 * A monster-category tab on the collection screen: clicking loads that category into the list
 * view, and setSelected animates two highlight sprites between half fill and empty, one step per
 * frame.
 */
using UnityEngine;

public class btn_setting_monsterCollectType : MonoBehaviour
{
	private const float spriteFillRate = 0.05f;

	public Monster.MonsterType monsterType;
	public ListView_MonsterCollect scrollView;
	private bool selectFlg;
	private bool unSelectFlg;
	private UISprite sprite1;
	private UISprite sprite2;
	
    // Use this for initialization
    void Start ()
	{
		sprite1 = transform.FindChild("Sprite_On1").GetComponent<UISprite>();
		sprite2 = transform.FindChild("Sprite_On2").GetComponent<UISprite>();
    }

	// Update is called once per frame
	void Update ()
	{
		// Selection drains both sprites by 0.05 per frame, about ten frames from 0.5, then clamps
		// to exactly 0 so rounding leaves no sliver.
		if (selectFlg)
		{
			sprite1.fillAmount -= spriteFillRate;
			sprite2.fillAmount -= spriteFillRate;
			
			if (sprite1.fillAmount <= 0 || sprite2.fillAmount <= 0)
			{
				selectFlg = false;
				sprite1.fillAmount = 0.0f;
				sprite2.fillAmount = 0.0f;
			}
		}
		
		if (unSelectFlg)
		{
			sprite1.fillAmount += spriteFillRate;
			sprite2.fillAmount += spriteFillRate;
			
			if (sprite1.fillAmount >= 0.5 || sprite2.fillAmount >= 0.5)
			{
				unSelectFlg = false;
				sprite1.fillAmount = 0.5f;
				sprite2.fillAmount = 0.5f;
			}
		}
	}

    void OnClick()
    {
        scrollView.setDisplayData(monsterType);
    }

	/// <summary>
	/// Sets exactly one direction flag; a later call overrides an animation in progress.
	/// </summary>
	public void setSelected(bool isSelect)
	{
		selectFlg = isSelect;
		unSelectFlg = !isSelect;
	}
}
