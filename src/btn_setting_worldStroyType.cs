/*
 * A world-story tab: clicking fills the story list with its story ID, and setSelected animates two
 * highlight sprites between half fill and empty over several frames.
 */
using UnityEngine;

public class btn_setting_worldStroyType : MonoBehaviour
{
	private const float spriteFillRate = 0.05f;

	public WorldStory.WorldStoryID storyType;
	public ListView_WorldStory scrollView;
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
		
		// Deselection refills by 0.05 per frame until either sprite reaches 0.5, then pins both at
		// 0.5; going from 0 to 0.5 takes about ten frames.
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
        scrollView.setDisplayData(storyType);
    }

	/// <summary>
	/// Both flags are false before the first call, so no animation runs.
	/// </summary>
	public void setSelected(bool isSelect)
	{
		selectFlg = isSelect;
		unSelectFlg = !isSelect;
	}
}
