/*
 * Fills a description panel from a skill's first rune, enhanced to its level: icon, name,
 * description, class and type, cost and cooldown. It shows element-ability percentages only when
 * asked and then fades in. destoryPanel fades the panel out and destroys it after 0.5 s.
 */
using UnityEngine;

public class skillDescriptionPanel : MonoBehaviour {
	public UITexture runeIcon;
	public UILabel runeName;
	public UILabel runeDescription;
	public UILabel runeType;

	public Transform costSprite;
	public UILabel runeCost;

	public Transform coolDownSprite;
	public UILabel runeCooldown;

	public Transform Container_Ability;
	public UISubLabel rune_ability_Red;
	public UISubLabel rune_ability_Green;
	public UISubLabel rune_ability_Purple;
	public UISubLabel rune_ability_White;
	public UISubLabel rune_ability_Yellow;
	public UISubLabel rune_ability_Blue;
	public UISubLabel rune_ability_Effect;
	
	public TweenAlpha myFade;
	
	void Start() {
	}
	
	public void displaySkillDescription(Skill skill, bool isStillBuf, bool isDisplayElementAbility) {
		string imagePath;
		Rune aRune;
		// The enhanced rune gives name, cost, cooldown and effect. The description and class use
		// the rune id and level directly.
		aRune = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
		
		//r1
		imagePath = GlobatData.getRuneCollectImage(skill.r1);
		runeIcon.mainTexture = (Texture2D)Resources.Load(imagePath,typeof(Texture2D));
		runeName.text = aRune.name;
		
		runeDescription.text = Rune.runeDescription(skill.r1, skill.r1Lv, isStillBuf);
		runeType.text = Rune.runeClassName(skill.r1) + " - " + Rune.runeTypeName(aRune);
		//enable cost sprite
		costSprite.gameObject.SetActive(true);
		coolDownSprite.gameObject.SetActive(true);
		
		runeCost.text = aRune.cost.ToString();
		// "F1" formats the cooldown to one decimal place, so 3 shows as "3.0" and 2.25 as "2.2" or
		// "2.3" depending on rounding.
		runeCooldown.text = aRune.coolDown.ToString("F1");
		
		//Element Attribute
		Container_Ability.gameObject.SetActive(isDisplayElementAbility);
		if(isDisplayElementAbility) {
			rune_ability_Red.setTextContent(skill.ability_red.ToString()+"%");
			rune_ability_Green.setTextContent(skill.ability_green.ToString()+"%");
			rune_ability_Purple.setTextContent(skill.ability_purple.ToString()+"%");
			rune_ability_White.setTextContent(skill.ability_white.ToString()+"%");
			rune_ability_Yellow.setTextContent(skill.ability_yellow.ToString()+"%");
			rune_ability_Blue.setTextContent(skill.ability_blue.ToString()+"%");
		}
		rune_ability_Effect.setTextContent(Rune.getAbilityEffect(aRune));

		//active fade animation
		myFade.PlayForward();
	}

	public void destoryPanel() {
		transform.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(transform.gameObject, 0.5f);
	}
}
