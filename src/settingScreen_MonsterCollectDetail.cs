/*
 * Shows the detail page of one collected monster picked from listView's ID list. The page covers
 * name, type, crystal, HP, combat rates, a scaled image and the description. It also fills six
 * skill buttons, up to two passive ("still buffer") buttons and the loot rune buttons.
 * nextMonImage and preMonImage wrap around the list, skip monsters not yet collected, then call
 * setMondterDetail, which also clears the monster's new flag. Each skill, passive and loot button
 * carries a settingScreen_SkillBtn pointing back here, so clicks come back to
 * displaySkillDescription. testCombat and summonCombat write the shown monster into shared
 * GlobatData state before switching to the combat scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class settingScreen_MonsterCollectDetail : MonoBehaviour {
	public ListView_MonsterCollect listView;
	/// <summary>
	/// Index into listView.runeItemArray for the shown monster; setMondterDetail stores it so
	/// navigation and both combat methods act on the same entry.
	/// </summary>
	public int currentIdx;
	
	public UITexture texture_monster;
	public UILabel label_hp;
	/// <summary>
	/// setButton reads skillArray by the same index, and skillArray gets six entries, so this array
	/// can hold at most six buttons.
	/// </summary>
	public GameObject[] skillButtons;
	public GameObject[] lootButtons;
	/// <summary>
	/// Indexed with the same counter as lootButtons, so each loot button that can receive a rune
	/// needs a container at the same position.
	/// </summary>
	public GameObject[] lootContainers;
	
	public GameObject stillBufBtn;
	public GameObject stillBufBtn2;
	
	public UISubLabel label_monsterName;
	public UISubLabel label_monsterType;
	public UISprite monsterCrystalSprite;
	
	public UISubLabel label_ab_hitRate;
	public UISubLabel label_ab_dodge;
	public UISubLabel label_ab_critical;
	public UISubLabel label_ab_block;
	
	public GameObject skillDescriptionLayer;
	public UISubLabel rune_ability_Red;      //自然傷害
	public UISubLabel rune_ability_Green;    //力量
	public UISubLabel rune_ability_Purple;   //法術強度
	public UISubLabel rune_ability_White;    //自然回復
	public UISubLabel rune_ability_Yellow;   //力量成長
	public UISubLabel rune_ability_Blue;     //法術強度成長
	public UISubLabel rune_ability_Effect;
	
	public UISubLabel label_description;
	
	/// <summary>
	/// Cleared and refilled with the monster's six skills on every setMondterDetail call.
	/// </summary>
	List<Skill> skillArray = new List<Skill>();
	/// <summary>
	/// When true, setMondterDetail shows summonCombatBtn. For the listed rogue and boss monsters it
	/// shows a message label in its place.
	/// </summary>
	public bool gIsSummonCombat = false;
	public GameObject summonCombatBtn;
	public UISubLabel summonCombatRogueLabel;
	
	
	// Use this for initialization
	void Start () {
	}
	
	//按左右後更換怪物圖
	public void nextMonImage()
	{
		// Example: with 5 IDs and currentIdx 4, the index steps to 5 and wraps to 0; if monster 0
		// is not collected it moves on to 1, and so on. The loop stops at the first collected
		// monster, which can be the starting one after a full circle.
		do{
			currentIdx++;
			if(currentIdx == listView.runeItemArray.Count){
				currentIdx = 0;
			}
			Monster mon = Monster.getMonsterByID(listView.runeItemArray[currentIdx]);
			if(GlobatData.checkHaveMonsterCollect(mon.ID))
				break;
		}
		while(true);
		
		setMondterDetail(currentIdx);
	}

	public void preMonImage()
	{
		// Mirror of nextMonImage: stepping below 0 wraps to the last entry.
		do{
			currentIdx--;
			if(currentIdx < 0){
				currentIdx = listView.runeItemArray.Count-1;
			}
			Monster mon = Monster.getMonsterByID(listView.runeItemArray[currentIdx]);
			if(GlobatData.checkHaveMonsterCollect(mon.ID))
				break;
		}
		while(true);
		
		setMondterDetail(currentIdx);
	}
	
	//顯示怪物描述面版
	public void displayDescription()
	{
		// Toggling both alpha tweens swaps the monster image and the description text in and out.
		texture_monster.GetComponent<TweenAlpha>().Toggle();
		label_description.GetComponent<TweenAlpha>().Toggle();
	}
	
	//填入怪物詳細資料
	public void setMondterDetail(int currentArrayIdx)
	{
		// Passive for the second passive button. It stays none, so that button stays hidden,
		// unless one of the monsters listed further down matches.
		Rune.RuneGameList stillBuf = Rune.RuneGameList.RUNE_GEM_NONE;
		int stillBufLv = 1;
		
		currentIdx = currentArrayIdx;
		Monster mon = Monster.getMonsterByID(listView.runeItemArray[currentIdx]);
		
		// The button and label are reset before the checks so a message from the previous monster
		// does not carry over.
		if(gIsSummonCombat){
			summonCombatBtn.SetActive(true);
			summonCombatRogueLabel.gameObject.SetActive(false);
			
			if(mon.ID == Monster.MonsterList.MON999_DIAMOND_ROGUE
			|| mon.ID == Monster.MonsterList.MON999_GOLD_ROGUE
			|| mon.ID == Monster.MonsterList.MON999_SHARD_ROGUE){
				summonCombatRogueLabel.setTextContent(Localization.Get("evmsg_summonCombatRogue"));
				summonCombatBtn.SetActive(false);
				summonCombatRogueLabel.gameObject.SetActive(true);
			}
			else if(mon.ID == Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH
			|| mon.ID == Monster.MonsterList.MON267_VARIED_AJORAH
			|| mon.ID == Monster.MonsterList.MON268_VICIOUS_COMPLEX
			|| mon.ID == Monster.MonsterList.MON999_SEAL_WATCHER
			|| mon.ID == Monster.MonsterList.MON261_GREED_DEVIL){
				summonCombatRogueLabel.setTextContent(Localization.Get("evmsg_summonCombatAjorah"));
				summonCombatBtn.SetActive(false);
				summonCombatRogueLabel.gameObject.SetActive(true);
			}
		}
		
		// Viewing a monster clears its new marker in the collection.
		GlobatData.removeNewMonsterCollect(listView.runeItemArray[currentIdx]);
		
		label_monsterName.setTextContent(mon.name);
		label_monsterType.setTextContent(Monster.getMonsterTypeString(mon.Type) + " － " + mon.subTypeName);
		monsterCrystalSprite.spriteName = Monster.getMonsterCrystalString(mon.crystalType);
		
		// HP shows as max over max, a full bar.
		label_hp.text = mon.maxHp.ToString() + "/" + mon.maxHp.ToString();
		
		label_ab_hitRate.setTextContent(mon.hitRate.ToString("F1") + "%");
		label_ab_dodge.setTextContent(mon.dodge.ToString("F1") + "%");
		label_ab_critical.setTextContent(mon.critical.ToString("F1") + "%");
		label_ab_block.setTextContent(mon.blocking.ToString("F1") + "%");
		
		//怪物圖
		string path = GlobatData.getMonsterImage(mon);
		
		Texture2D monsterTex = (Texture2D)Resources.Load(path,typeof(Texture2D));
		
		//縮放比例調整，限制最大值為100%
		float imgWidthRatio = 600.0f / monsterTex.width;
		float imgHeightRatio = 340.0f / monsterTex.height;
		float imgRatio = Mathf.Min(imgWidthRatio,imgHeightRatio);
		if(imgRatio > 1.0f){
			imgRatio = 1.0f;
		}
		int finalWidth = (int)(monsterTex.width * imgRatio);
		int finalHeight = (int)(monsterTex.height * imgRatio);
		
		texture_monster.mainTexture = monsterTex;
		texture_monster.SetDimensions(finalWidth,finalHeight);
		
		// The description key is keyname plus "_D", followed by the appearance location wrapped in
		// sub and bold markup.
		label_description.setTextContent(Localization.Get(mon.keyname+"_D") + "\n[sub][b]" + Localization.Get("MONSTER_APPEAR") + mon.appearLocation + "[/b][/sub]");
		
		// Always six slots; a null skill hides its button icon in setButtonIcon.
		skillArray.Clear();
		skillArray.Add(mon.skill01);
		skillArray.Add(mon.skill02);
		skillArray.Add(mon.skill03);
		skillArray.Add(mon.skill04);
		skillArray.Add(mon.skill05);
		skillArray.Add(mon.skill06);
		setButton();
		
		// The first passive button comes from the monster's own stillBuffer field and level.
		if(mon.stillBuffer != Rune.RuneGameList.RUNE_GEM_NONE){
			stillBufBtn.SetActive(true);
			
			Skill skill = Skill.composeTempSkill(mon.stillBuffer,mon.stillBufferLv);
			
			settingScreen_SkillBtn skillBtnScript = stillBufBtn.GetComponent<settingScreen_SkillBtn>();
			skillBtnScript.skill = skill;
			skillBtnScript.monsterCollectDetail = this;
			skillBtnScript.isStillBufBtn = true;
			
			Buffer buff = Buffer.setStillBufferParameter(mon.stillBuffer,mon.stillBufferLv);
			
			string path1;
			// Starts with the pressed rune image; a buffer flagged isStillBuffer switches to the
			// normal rune image.
			path1 = GlobatData.getRunePressedImage(buff.ID);
			
			UITexture iconTexture = stillBufBtn.transform.FindChild("Texture_Icon").GetComponent<UITexture>();

			UISprite CoolDown = stillBufBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
			
			if (buff.isStillBuffer)
			{
				path1 = GlobatData.getRuneImage(buff.ID);
			}

			Texture2D runeTex = (Texture2D)Resources.Load(path1,typeof(Texture2D));
			
			iconTexture.mainTexture = runeTex;
			
			string path2 = GlobatData.getRuneCoolDownImage(buff.ID);
			if (buff.isStillBuffer)
			{
				path2 = GlobatData.getRuneCollectImage(buff.ID);
			}
			Texture2D cooldownTex = (Texture2D)Resources.Load(path2,typeof(Texture2D));
			
			// Packs the single cooldown or collect image into a new 256x256 texture with 1 pixel
			// of padding and a 256 maximum size, then puts it in a fresh material on the atlas of
			// the cooldown sprite.
			Texture2D[] textures = { cooldownTex };
			Texture2D atlasTex = new Texture2D(256,256);
			atlasTex.PackTextures(textures, 1, 256);
			
			Material m = new Material(Shader.Find("Unlit/Transparent Colored"));
			m.mainTexture = atlasTex;
			CoolDown.atlas.spriteMaterial = m;
			
			// Passive buffers show a full overlay at 0.8 scale; other buffers show an empty
			// overlay at full scale.
			if (buff.isStillBuffer)
			{
				CoolDown.fillAmount = 1.0f;
				CoolDown.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			else
			{
				CoolDown.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				CoolDown.fillAmount = 0.0f;
			}
		}else{
			stillBufBtn.SetActive(false);
		}
		
		//道具欄2的被動圖可能在怪物的其他資料欄位
		if(mon.ID == Monster.MonsterList.MON133_ARCHELON){
			stillBuf = Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CONFUSION;
			stillBufLv = 1;
		}else if(mon.ID == Monster.MonsterList.MON189_REAPER){
			stillBuf = Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PARASITIC_PLANT;
			stillBufLv = 1;
		}else if(mon.ID == Monster.MonsterList.MON188_ENT){
			stillBuf = Rune.RuneGameList.RUNE_MON_BUFFER_BLK_TREANT_FORCE;
			stillBufLv = 50;
		}else if(mon.ID == Monster.MonsterList.MON210_FOUL_FETUS){
			stillBuf = Rune.RuneGameList.RUNE_BUFFER_OTH_CRYING;
			stillBufLv = 1;
		}else if(mon.ID == Monster.MonsterList.MON134_HELL_FLAME){
			stillBuf = Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER;
			stillBufLv = 1;
		}else if(mon.ID == Monster.MonsterList.MON220_OPPRESSIVE_WYRM){
			stillBuf = Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DRAGON_FEAR;
			stillBufLv = 40;
		}
		
		// Same setup as the first passive button, applied to stillBufBtn2 with the passive chosen
		// above.
		if(stillBuf != Rune.RuneGameList.RUNE_GEM_NONE){
			stillBufBtn2.SetActive(true);
			
			Skill skill = Skill.composeTempSkill(stillBuf,stillBufLv);
			
			settingScreen_SkillBtn skillBtnScript = stillBufBtn2.GetComponent<settingScreen_SkillBtn>();
			skillBtnScript.skill = skill;
			skillBtnScript.monsterCollectDetail = this;
			skillBtnScript.isStillBufBtn = true;
			
			Buffer buff = Buffer.setStillBufferParameter(stillBuf,stillBufLv);
			
			string path1;
			path1 = GlobatData.getRunePressedImage(buff.ID);
			
			UITexture iconTexture = stillBufBtn2.transform.FindChild("Texture_Icon").GetComponent<UITexture>();

			UISprite CoolDown = stillBufBtn2.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
			
			if (buff.isStillBuffer)
			{
				path1 = GlobatData.getRuneImage(buff.ID);
			}

			Texture2D runeTex = (Texture2D)Resources.Load(path1,typeof(Texture2D));
			
			iconTexture.mainTexture = runeTex;
			
			string path2 = GlobatData.getRuneCoolDownImage(buff.ID);
			if (buff.isStillBuffer)
			{
				path2 = GlobatData.getRuneCollectImage(buff.ID);
			}
			Texture2D cooldownTex = (Texture2D)Resources.Load(path2,typeof(Texture2D));
			
			Texture2D[] textures = { cooldownTex };
			Texture2D atlasTex = new Texture2D(256,256);
			atlasTex.PackTextures(textures, 1, 256);
			
			Material m = new Material(Shader.Find("Unlit/Transparent Colored"));
			m.mainTexture = atlasTex;
			CoolDown.atlas.spriteMaterial = m;
			
			if (buff.isStillBuffer)
			{
				CoolDown.fillAmount = 1.0f;
				CoolDown.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			else
			{
				CoolDown.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
				CoolDown.fillAmount = 0.0f;
			}
		}else{
			stillBufBtn2.SetActive(false);
		}
		
		//浮現掉落的符石
		int j = 0;
		// j walks the loot list alongside the buttons. Example: with 3 runes and 5 buttons,
		// buttons 0 to 2 are filled and shown and buttons 3 and 4 are hidden.
		List<Rune.RuneGameList> runeDropArray = Monster.getMonsterLoot(mon.ID,true);
		foreach(GameObject lootBtn in lootButtons){
			if(runeDropArray.Count > j){
				Skill skill = Skill.composeTempSkill(runeDropArray[j],1);
				
				settingScreen_SkillBtn skillBtnScript = lootBtn.GetComponent<settingScreen_SkillBtn>();
				UITexture iconTexture = lootBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
				
				string path1 = GlobatData.getRuneImage(skill.r1);
				skillBtnScript.normalImage = (Texture2D)Resources.Load(path1,typeof(Texture2D));
				path1 = GlobatData.getRunePressedImage(skill.r1);
				skillBtnScript.pressedImage = (Texture2D)Resources.Load(path1,typeof(Texture2D));
				iconTexture.mainTexture = skillBtnScript.normalImage;
				
				//看有沒有得到該符石
				if(!GlobatData.checkHaveRuneGem(skill.r1)){
					lootContainers[j].GetComponent<UIWidget>().alpha = 0.5f;
				}else{
					lootContainers[j].GetComponent<UIWidget>().alpha = 1.0f;
				}
				
				skillBtnScript.skill = skill;
				skillBtnScript.monsterCollectDetail = this;
				
				lootBtn.SetActive(true);
			}else{
				lootBtn.SetActive(false);
			}
			j++;
		}
	}
	
	//設定技能按鈕
	public void setButton(){
		// Pairs button i with skillArray[i]; the loop runs over the buttons, not over the list.
		for(int i=0; i<skillButtons.Length; i++){
			setButtonIcon(i,skillArray[i]);
		}
	}
	
	//設定技能按鈕圖片
	private void setButtonIcon(int btnNum, Skill skill)
	{
		GameObject btn = skillButtons[btnNum];
		
		settingScreen_SkillBtn skillBtnScript = btn.GetComponent<settingScreen_SkillBtn>();
		UITexture iconTexture = btn.transform.FindChild("btnTexture").GetComponent<UITexture>();
		
		// Returns before the button's skill is updated. settingScreen_SkillBtn ignores presses and
		// clicks while this icon is disabled, so the older skill is not shown.
		if(skill == null){
			iconTexture.enabled = false;
			return;
		}
		iconTexture.enabled = true;
		
		//撈收集過的符石圖
		string path1 = GlobatData.getRuneImage(skill.r1);
		skillBtnScript.normalImage = (Texture2D)Resources.Load(path1,typeof(Texture2D));
		path1 = GlobatData.getRunePressedImage(skill.r1);
		skillBtnScript.pressedImage = (Texture2D)Resources.Load(path1,typeof(Texture2D));
		iconTexture.mainTexture = skillBtnScript.normalImage;
		
		skillBtnScript.skill = skill;
		skillBtnScript.monsterCollectDetail = this;
	}
	
	//顯示技能內容
	public void displaySkillDescription(Skill skill, bool isStillBuf)
	{
		// All parts of the layer are found by child name, so renaming those children breaks this
		// method.
		TweenAlpha displayDisable = skillDescriptionLayer.GetComponent<TweenAlpha>();
		UITexture iconTexture = skillDescriptionLayer.transform.FindChild("Texture_Runeicon").GetComponent<UITexture>();
		UILabel skillName = skillDescriptionLayer.transform.FindChild("Label_RuneName").GetComponent<UILabel>();
		UILabel description = skillDescriptionLayer.transform.FindChild("Label_Description").GetComponent<UILabel>();
		UILabel type = skillDescriptionLayer.transform.FindChild("Label_Type").GetComponent<UILabel>();
		Transform cost_tans = skillDescriptionLayer.transform.FindChild("Sprite_Cost");
		UILabel cost = cost_tans.FindChild("Label_Cost").GetComponent<UILabel>();
		Transform cooldown_trans = skillDescriptionLayer.transform.FindChild("Sprite_Cooldown");
		UILabel cooldown = cooldown_trans.FindChild("Label_Cooldown").GetComponent<UILabel>();
		Transform ability_trans = skillDescriptionLayer.transform.FindChild("Container_Ability");
		
		Rune rune;
		
		//撈符石的ICON圖
		rune = Rune.getEnhancedRune(skill.r1,skill.r1Lv);
		
		string path1 = GlobatData.getRuneCollectImage(skill.r1);
		iconTexture.mainTexture = (Texture2D)Resources.Load(path1,typeof(Texture2D));
		skillName.text = rune.name;
		description.text = Rune.runeDescription(skill.r1,skill.r1Lv,isStillBuf);
		
		type.text = Rune.runeClassName(skill.r1)+" - "+Rune.runeTypeName(rune);
		cost_tans.gameObject.SetActive(true);
		cooldown_trans.gameObject.SetActive(true);
		cost.text = rune.cost.ToString();
		cooldown.text = rune.coolDown.ToString("F1");
		// The element ability container stays hidden, while the per-color labels below are filled
		// from the skill.
		ability_trans.gameObject.SetActive(false);
		
		//符石元素能力值
		rune_ability_Red.setTextContent(skill.ability_red.ToString() + "%");
		rune_ability_Green.setTextContent(skill.ability_green.ToString() + "%");
		rune_ability_Purple.setTextContent(skill.ability_purple.ToString() + "%");
		rune_ability_White.setTextContent(skill.ability_white.ToString() + "%");
		rune_ability_Yellow.setTextContent(skill.ability_yellow.ToString() + "%");
		rune_ability_Blue.setTextContent(skill.ability_blue.ToString() + "%");
		rune_ability_Red.transform.FindChild("Label_sub").gameObject.SetActive(true);
		rune_ability_Green.transform.FindChild("Label_sub").gameObject.SetActive(true);
		rune_ability_Purple.transform.FindChild("Label_sub").gameObject.SetActive(true);
		rune_ability_White.transform.FindChild("Label_sub").gameObject.SetActive(true);
		rune_ability_Yellow.transform.FindChild("Label_sub").gameObject.SetActive(true);
		rune_ability_Blue.transform.FindChild("Label_sub").gameObject.SetActive(true);
		
		rune_ability_Effect.setTextContent(Rune.getAbilityEffect(rune));
		
		// Plays the layer's alpha tween forward to show the filled panel.
		displayDisable.PlayForward();
	}
	
	//關掉介面
	public void closeWorldStoryDetail(){
		// Closing only asks the list to refresh itself.
		listView.refreshItem();
	}
	
	//進入測試戰鬥
	public void testCombat() {
		// Marks the fight as a test and fills the enemy and HP before the scene transition starts.
		GlobatData.gv().isTestCombat = true;
		
		// Looks up the shown monster from the list, then fetches it again by ID with the extra
		// true argument for the combat enemy.
		Monster mon = Monster.getMonsterByID(listView.runeItemArray[currentIdx]);
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(mon.ID,true);
		
		GlobatData.gv().adventure_HP = GlobatData.playerHP();
		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
		audio_manager.randomizeCombatBGM();
		GlobatData.setLevelTranslation(0.0F,0.0F,0.5F,sceneName);
    }
	
	//裝飾召喚效果
	public void summonCombat() {
		GlobatData.displaySpecifyPanel("Panel_SummonEffect");
		
		audio_manager.playCombatBossBGM();
		
		// EXP comes from the dungeon of the currently selected stage and is cast to uint; the
		// fight is flagged as a boss fight.
		GlobatData.gv().combatLootEXP = (uint)DungeonList.getDungeon(GlobatData.gv().selectedStage).exp;
		GlobatData.gv().isBossFight = true;
		
		Monster mon = Monster.getMonsterByID(listView.runeItemArray[currentIdx]);
		GlobatData.gv().combatEnemy = Monster.getMonsterByID(mon.ID,true);
		
		string sceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatScreen);
		// Uses the same transition call as testCombat but with 3.0 as the second argument.
		GlobatData.setLevelTranslation(0.0F,3.0F,0.5F,sceneName);
    }
}
