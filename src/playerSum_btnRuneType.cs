/*
 * A rune type filter tab. A click asks the list view to show runes of its type unless the list is
 * locked. setSelected starts a per-frame animation. When selected, the two "Sprite_On" sprites
 * lose 0.05 fill per frame until they reach 0; when deselected, they refill to 0.5. The steps are
 * counted in frames, so 0.5 / 0.05 takes 10 frames whatever the frame rate.
 */
using UnityEngine;

public class playerSum_btnRuneType : MonoBehaviour {
	
     const float spriteFillRate = 0.05f;
    
    public Rune.RuneGameList type;
    public Monster.MonsterType monsterType;
    public ListView scrollView;
    
    private bool selectFlg = false;
    private bool unSelectFlg = false;
    
    private UISprite sprite1;
    private UISprite sprite2;
    
	// Use this for initialization
	void Start () {
        sprite1 = transform.FindChild("Sprite_On1").GetComponent<UISprite>();
    	sprite2 = transform.FindChild("Sprite_On2").GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
        if(selectFlg)
        {
            sprite1.fillAmount -= spriteFillRate;
            sprite2.fillAmount -= spriteFillRate;
            // Float steps can overshoot, so the fill is snapped to exactly 0 at the end.
            if(sprite1.fillAmount <= 0 || sprite2.fillAmount <= 0)
            {
                selectFlg = false;
                sprite1.fillAmount = 0;
                sprite2.fillAmount = 0;
            }
        }
        if(unSelectFlg)
        {
            sprite1.fillAmount += spriteFillRate;
            sprite2.fillAmount += spriteFillRate;
            // Snaps to 0.5, the resting fill for an unselected tab.
            if(sprite1.fillAmount >= 0.5 || sprite2.fillAmount >= 0.5)
            {
                unSelectFlg = false;
                sprite1.fillAmount = 0.5f;
                sprite2.fillAmount = 0.5f;
            }
        }
	}
    
    void OnClick()
    {
        // The lock is released by the slot buttons and set again by the OK buttons, so filtering
        // only works while the list is open.
        if(scrollView.getListViewLock())
            return;
            scrollView.setDisplayData(type);
    }
    
    public void setSelected(bool isSelect)
    {
        // The two flags are always opposite, so a new call reverses an animation that is still
        // running.
        selectFlg = isSelect;
        unSelectFlg = !isSelect;
    }
}
