/*
 * Fills a detail panel for the rune on a pressed button: icon, name, level, cost, cool down, type,
 * description and six crystal percentages. When given null, it clears all of these. It also moves
 * the controller's currentSelectedBtn, unselecting the previous button before taking the new one.
 * Colors differ by state: black text with a white outline while viewing, and white text with a
 * black outline after the controller confirms a rune. switchAbilityDisplay swaps the type and
 * description labels for the ability sprite.
 */
using UnityEngine;

public class runeSummarySkillDescription : MonoBehaviour {

	// Item sub componenet ...............
	#region sub component
	private const string runeIcon   	= "runeIcon";
	private const string runeName   	= "Label_Name";
	private const string itemBackground = "itemBackground";
	#endregion

	private bool inUsed;
	private Color lightGray;
	private Color darkRed;

	// ..................................
	public runeSummaryController controller;

	public Texture2D normalImage;
	public Texture2D selectImage;
	public UISprite selectCusor;

	public UITexture texture_bg;
	public UITexture texture_runeIcon;
	public UISprite sprite_cost;
	public UISprite sprite_coolDown;

	public UILabel label_Name;
	public UILabel label_Level;
	public UILabel label_Cost;
	public UILabel label_CoolDown;
	public UILabel label_Type;
	public UILabel label_Description;
	public UILabel label_InUse;
	public UITexture bright_bg;

	public UnityEngine.GameObject ability_sprite;
	public UISubLabel label_percentage_Red;
	public UISubLabel label_percentage_Green;
	public UISubLabel label_percentage_Purple;
	public UISubLabel label_percentage_White;
	public UISubLabel label_percentage_Yellow;
	public UISubLabel label_percentage_Blue;

	private int currentItemIdx;
	public Rune.RuneGameList itemRuneID;

	public bool isGameGuideBtn = false;
	public GameObject skillScrollItemParticle;

	// .....................................
	private void Start()
	{
		// Both colors are also filled in setDisplayDetail in case it runs before Start.
		lightGray 	= new Color(0.75f, 0.75f, 0.75f, 255f);
		darkRed 	= new Color32(177, 8, 7, 255);
	}
	
	// ..............................
	public void setCompomentColor(Color color, Color colorEffect)
	{
		texture_runeIcon.color = color;
		sprite_coolDown.color = color;
		sprite_cost.color = color;

		label_Name.color = color;
		label_Level.color = color;
		label_Cost.color = color;
		label_CoolDown.color = color;
		label_Type.color = color;
		label_Description.color = color;

		label_Name.effectColor = colorEffect;
		label_Level.effectColor = colorEffect;
		label_Cost.effectColor = colorEffect;
		label_CoolDown.effectColor = colorEffect;
		label_Type.effectColor = colorEffect;
		label_Description.effectColor = colorEffect;
	}

	/// <summary>
	/// Cost and cool down show "--", every percentage shows "0%", and the cursor and in-use label
	/// are hidden.
	/// </summary>
	private void setEmptyDisplay()
	{
		texture_runeIcon.mainTexture = null;
		sprite_coolDown.color = Color.black;
		sprite_cost.color = Color.black;
		
		label_Name.text   = string.Empty;
		label_Level.text   = string.Empty;
		label_Cost.text   = "--";
		label_CoolDown.text   = "--";
		label_Type.text = string.Empty;
		label_Description.text = string.Empty;
		
		label_percentage_Red.setTextContent("0%");
		label_percentage_Green.setTextContent("0%");
		label_percentage_Purple.setTextContent("0%");
		label_percentage_White.setTextContent("0%");
		label_percentage_Yellow.setTextContent("0%");
		label_percentage_Blue.setTextContent("0%");

		selectCusor.gameObject.SetActive(false);
		label_InUse.enabled = false;
	}

	// .....................................
	public void setDisplayDetail(pressRuneSumBtn runeBtn)
	{
		GlobatData.DEBUG_LOG("setDisplayDetail");
		
		// A default Color has alpha 0, so this catches a call made before Start, such as
		// displayPanel calling in right after the panel is activated.
		if(lightGray.a == 0)
		{
			lightGray 	= new Color(0.75f, 0.75f, 0.75f, 255f); 
		}

		if(darkRed.a == 0)
		{
			darkRed 	= new Color32(177, 8, 7, 255);
		}

		// The bright background is hidden on every call, even when the panel is being cleared.
		bright_bg.alpha = 0;
		// The previous button is unselected even for null, but currentSelectedBtn keeps its old
		// reference in that case.
		if( controller.currentSelectedBtn != null )
			controller.currentSelectedBtn.unSelectMe();

		if (runeBtn == null)
		{
			texture_bg.color = lightGray;
			setEmptyDisplay();
			return;
		}
		
		controller.currentSelectedBtn = runeBtn;
		
		Rune runeItem = Rune.getPlayerRune( runeBtn.myRuneID );
		
		// rune icon texture............
		string collectGemBtn = GlobatData.getRuneCollectImage( runeItem.ID );
		// Resources.Load returns null for a missing path, which leaves the icon blank.
		Texture2D tex = (Texture2D)Resources.Load(collectGemBtn, typeof(Texture2D));
		texture_runeIcon.mainTexture = tex;

		// name...............
		label_Name.text = runeItem.name;

		// level...............
		label_Level.text = Localization.Get("Info_Lv") + runeItem.LV;
		
		// cost .............
		label_Cost.text = runeItem.cost.ToString();

		// cool down .............
		label_CoolDown.text = runeItem.coolDown.ToString("F1");

		// type name
		label_Type.text = Rune.runeTypeName(runeItem);
		
		// descripition ....
		label_Description.text = Rune.runeDescription(runeItem.ID, GlobatData.getRuneLv(runeItem.ID), false);

		setAbilityDisplay(runeItem.ID);
		
		// These are the viewing colors; setSelectedSkill in the controller switches to white text
		// with a black outline once the rune is confirmed.
		setCompomentColor(Color.black, Color.white);
		label_InUse.enabled = false;
		texture_bg.mainTexture = normalImage;
		inUsed = false;
		
		// Records which rune the panel now shows.
		itemRuneID = runeItem.ID;

		texture_bg.color = Color.white;
		selectCusor.gameObject.SetActive(true);
	}

	// .............................
	void setAbilityDisplay(Rune.RuneGameList runeID)
	{
		// Each crystal color is queried separately; the labels below are matched by color name,
		// not by query order.
		int red 	= GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_RED);
		int green 	= GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_GREEN);
		int blue 	= GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_BLUE);
		int yellow 	= GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_YELLOW);
		int white 	= GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_WHITE);
		int purple 	= GlobatData.getRuneCrystalPercentage(runeID, GlobatData.crystalType.CRYSTAL_PURPLE);

		label_percentage_Red.setTextContent(red.ToString() + "%");
		label_percentage_Green.setTextContent(green.ToString() + "%");
		label_percentage_Purple.setTextContent(purple.ToString() + "%");
		label_percentage_White.setTextContent(white.ToString() + "%");
		label_percentage_Yellow.setTextContent(yellow.ToString() + "%");
		label_percentage_Blue.setTextContent(blue.ToString() + "%");
	}

	// .....................
	private void OnPress(bool isPressed)
	{
	}

	// .....................
	private void OnClick()
	{
	}

	// .....................................
	public void switchAbilityDisplay()
	{
		// Each element is flipped from its own current state, so the two views alternate only if
		// they start out opposite.
		label_Type.gameObject.SetActive(!label_Type.gameObject.activeSelf);
		label_Description.gameObject.SetActive(!label_Description.gameObject.activeSelf);
		ability_sprite.SetActive(!ability_sprite.activeSelf);
	}
}
