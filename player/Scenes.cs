// The scene table: what Unity would read from each scene file, reduced to the scene's controller and
// the objects that carry the scene's own button scripts, with the few serialized values they need.
// Every other field the scene would fill gets a placeholder from the engine stand-in.
using System;
using System.Linq;
using UnityEngine;
using S = GlobatData.sceneList;

public static class Scenes
{
	static Transform root;

	public static void RegisterAll()
	{
		Scene("Permission", Ctl<sceneCTL_permission>());
		Scene("Logo", Ctl<sceneCtl_Logo>(),
			Obj<btn_setting_languageSelect>("繁中", b => b.mLanguage = "繁中"),
			Obj<btn_setting_languageSelect>("简中", b => b.mLanguage = "简中"),
			Obj<btn_setting_languageSelect>("English", b => b.mLanguage = "English"),
			Obj<btn_setting_languageSelect>("Russia", b => b.mLanguage = "Russia"),
			Obj<title_tapSkipLayer>("tapSkipLayer", b => b.levelToTransfer = S.scene_GameName));
		Scene("GameName", Obj<loadLocalizeTexture>("title", null, typeof(UITexture)),
			Obj<title_tapSkipLayer>("tapSkipLayer", b => b.levelToTransfer = S.scene_StoryScreen));
		Scene("StoryScreen", Ctl<sceneCtl_StoryScreen>(),
			Obj<levelTransferAutomatically>("levelTransfer", b => { b.levelToTransfer = S.scene_MainMenu; b.isStartStoryScreen = true; b.transferDelay = 5f; }));
		Scene("Scene_GameGuide", Ctl<sceneCtl_gameGuide>(), Obj<stageSelectLayer>("stageSelectLayer", null));
		Scene("MainMenu", Ctl<sceneCtl_mainMenu>(), Obj<debug_label>("debug_label", null),
			Obj<sceneCtl_Debug>("debugPanel", d => d.gameObject.SetActive(false)),
			() => { Find<sceneCtl_mainMenu>().debugPanelObj = Find<sceneCtl_Debug>().gameObject; });
		Scene("LoadingScreen", Ctl<sceneCtl_Loading>());
		Scene("StageSelect", Ctl<sceneCtl_dungeonSelect>(),
			Obj<dungeonListView>("ScrollView_Dungeon", v => v.listItemArray = new Transform[10], typeof(UIScrollView), typeof(UICenterOnChild)),
			() => { dungeonListView v = Find<dungeonListView>(); for (int i = 0; i < 10; i++) v.listItemArray[i] = Child<dungeonListViewItem>(v, "D" + (i + 1), d => d.dungeonID = (DungeonList.dungeonID)Enum.Parse(typeof(DungeonList.dungeonID), "DUNGEON_ID_D" + (i + 1)), typeof(UIDragScrollView)).transform; },
			Obj<ds_panel_stageBtn>("stageBtnLayer", p => {
				p.normalStage = new GameObject[5]; p.hiddenStage = new GameObject[5];
				for (int i = 0; i < 5; i++) p.normalStage[i] = StageBtn(p, "Stage" + (i + 1), 1 << i, DungeonList.stageType.STAGE_TYPE_NORMAL, i == 4).gameObject;
				for (int i = 0; i < 5; i++) p.hiddenStage[i] = StageBtn(p, "Hidden" + (i + 1), 1 << i, DungeonList.stageType.STAGE_TYPE_HIDDEN_1_MAP_SHARD).gameObject;
			}, typeof(TweenAlpha)),
			Obj<ds_closeBtn>("btn_Close", b => b.gameObject.SetActive(false)),
			Obj<ds_brn_arrow>("btn_ArrowLeft", null), Obj<ds_brn_arrow>("btn_ArrowRight", b => b.isNextBtn = true),
			Obj<UISprite>("selectCusor", c => { Child<changableSkinUI>(c, "Sprite_CursorJump", null, typeof(UISprite)); Child<ds_btn_missionHint>(c, "btn_MissionHint").gameObject.SetActive(false); }),
			Obj<ds_btn_teleport>("btn_Gate", null), Obj<ds_btn_arena>("btn_Arena", null),
			Obj<TweenAlpha>("Panel_Gate", g => {
				Child<ds_closeTeleprotBtn>(g, "btn_CloseGate").gameObject.SetActive(false);
				for (int i = 0; i < 10; i++)
				{
					stageBtn b = StageBtn(g, "Map" + (i + 1), 0, DungeonList.stageType.STAGE_TYPE_PURCHASE, false, typeof(ds_btn_purchaseStage));
					ds_btn_purchaseStage m = b.GetComponent<ds_btn_purchaseStage>();
					m.stageIndex = i; b.stageID = m.stageID = (DungeonList.dungeonID)(1001 + i); m.stageType = b.stageType;
				}
			}),
			Obj<panelEndlessTower>("Panel_EndlessTower", t => {
				t.stageBtns = new endlessTower_stageBtn[5];
				for (int i = 0; i < 5; i++) t.stageBtns[i] = Child<endlessTower_stageBtn>(t, "ETStage" + (i + 1), b => b.myDBNumber = i + 1, typeof(UISprite));
				t.endlessTowerHomePage = Child<endlessTower_textureBG>(t, "EndlessTowerHome", null, typeof(TweenScale), typeof(TweenAlpha));
			}, typeof(TweenAlpha)),
			() => {
				sceneCtl_dungeonSelect c = Find<sceneCtl_dungeonSelect>();
				c.stageBtnLayer = Find<ds_panel_stageBtn>().gameObject; c.clostBtn = Find<ds_closeBtn>().gameObject;
				c.selectCusor = GameObject.Find("selectCusor").transform; c.selectCusorHintBtn = Find<ds_btn_missionHint>().gameObject;
				dungeonListView v = Find<dungeonListView>();
				v.arrow_Left = GameObject.Find("btn_ArrowLeft"); v.arrow_Right = GameObject.Find("btn_ArrowRight");
				ds_btn_teleport g = Find<ds_btn_teleport>(); ds_closeTeleprotBtn x = Find<ds_closeTeleprotBtn>();
				g.portalBtn = x.portalBtn = g.gameObject; g.closeTeleportBtn = x.closeTeleportBtn = x.gameObject;
				g.arenaBtn = x.arenaBtn = Find<ds_btn_arena>().gameObject; g.closeBtn = x.closeBtn = c.clostBtn;
				g.portalImage = x.portalImage = GameObject.Find("Panel_Gate").GetComponent<TweenAlpha>();
			});
		// The dungeon: its event window (option buttons numbered 1 to 4, as the events read them),
		// the world story page with its close button, an unused tap layer kept hidden, the exit and
		// character buttons in the container that events hide, and the potion slots.
		Scene("Adventure", Ctl<sceneCtl_dungeonExplore>("sceneCtl_dungeonExploreCamera"),
			Obj<eventOptionPanel>("eventWindow", w => {
				eventOptionBtn[] b = new eventOptionBtn[6];
				for (int i = 0; i < 6; i++) b[i] = Child<eventOptionBtn>(w, i < 2 ? (i == 0 ? "btn_yes" : "btn_no") : "btn_option0" + (i - 1), o => o.btnNumber = Math.Max(0, i - 1), typeof(UIButton));
				w.btn_yes = b[0]; w.btn_no = b[1]; w.btn_option01 = b[2]; w.btn_option02 = b[3]; w.btn_option03 = b[4]; w.btn_option04 = b[5];
			}, typeof(TweenAlpha)),
			Obj<dungeonExplore_worldStory>("panel_worldStory", p => Child<btn_DE_eventClose>(p, "btn_storyClose"), typeof(TweenAlpha)),
			Obj<tapToContinue>("tapLayer", t => t.gameObject.SetActive(false)),
			Obj<UIWidget>("Container_optionBtn", o => {
				sceneCtl_dungeonExplore c = Find<sceneCtl_dungeonExplore>();
				c.btn_exit = Child<UIButton>(o, "btn_exit"); c.btn_character = Child<UIButton>(o, "btn_character");
			}),
			// The two potion slots: here they open the dungeon's potion panel (no potion maker).
			Obj<potionPanel>("potionCTL", p => {
				sceneCtl_dungeonExplore c = Find<sceneCtl_dungeonExplore>();
				c.potionBtn01 = p.potionBtn01 = Child<makePotion_potionBtn>(root, "potionBtn01", b => { b.myDBNumber = 1; Engine.LeaveEmpty(b, "myCTL"); });
				c.potionBtn02 = p.potionBtn02 = Child<makePotion_potionBtn>(root, "potionBtn02", b => { b.myDBNumber = 2; Engine.LeaveEmpty(b, "myCTL"); });
			}));
		// The rat hunt's two rats (worth 1 and 2 rats; plain placeholder values), each with the
		// texture it blinks when shot; a rat that ends its run unshot is gone (moveEnd).
		for (int i = 1; i <= 2; i++)
		{
			int meat = i;
			Prefab("Screen_DungeonExplore/effect/rathunt_rat0" + i, new[] { typeof(dungeonExplore_ratHuntObject), typeof(TweenPosition) },
				() => {
					dungeonExplore_ratHuntObject r = Find<dungeonExplore_ratHuntObject>();
					r.meatNumber = meat; r.ratTexture = Child<UITexture>(root, "Texture_rat", null, typeof(TweenRotation));
					r.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(r, "moveEnd"));
				});
		}
		// The combat screen: the buttons start before the controller, which reads what their Start sets up.
		Scene("CombatScreen", CombatButtons,
			// The camera also shakes the screen in an earthquake.
			Ctl<sceneCtl_combat>(), () => { root.GetChild(0).gameObject.AddComponent<Camera>(); root.GetChild(0).gameObject.AddComponent<TweenRotation>().enabled = false; },
			Obj<changeQteBtnSkin>("sigilSetBtn", null), Obj<pressPauseBtn>("btn_Pause", null, typeof(UIButton)),
			Obj<sceneCtl_combatGuide>("combatGuide", null),
			// The arena's round title: when its fade ends, the fight starts.
			Obj<sceneCtl_arenaCombat>("arenaCombat", a => {
				a.label_combatStartMessage = Child<UISubLabel>(a, "label_combatStartMessage", null, typeof(UILabel), typeof(TweenAlpha));
				TweenAlpha fade = a.label_combatStartMessage.GetComponent<TweenAlpha>();
				fade.from = 1f; fade.to = 0f; fade.duration = 2.25f;
				fade.onFinished.Add(new EventDelegate(a, "combatStart"));
				a.label_combatStartMessage.gameObject.SetActive(false);
			}),
			// The monster's next skill: its countdown fires the skill, then its fade hides it again.
			Obj<pressMonsterSkillBtn>("monsterSkillBtn", b => {
				Child<UITexture>(b, "btnTexture");
				TweenAlpha fade = b.GetComponent<TweenAlpha>();
				fade.enabled = false;
				fade.onFinished.Add(new EventDelegate(b, "disableSkillBtn"));
				b.gameObject.SetActive(false);
			}, typeof(TweenAlpha), typeof(TweenRotation)),
			Obj<panel_godGift>("Panel_GodGift", p => { p.godGiftBtns = new combatGodGiftBtn[6]; for (int i = 0; i < 6; i++)
				p.godGiftBtns[i] = Child<combatGodGiftBtn>(p, "godGiftBtn" + (i + 1), b => { b.myGodGiftNo = i + 1; b.myCrystalType = (GlobatData.crystalType)i; }, typeof(UISprite)); }),
			CombatScreen);
		// The block shield that a monster's attack drops: a tap on ShieldImage blocks.
		foreach (string shield in new[] { "Screen_Combat/Btn_Block", "Screen_Combat/Btn_CusedBlock" })
			Prefab(shield, new[] { typeof(UISprite), typeof(TweenAlpha) }, () => {
				root.GetComponent<TweenAlpha>().enabled = false;
				Child<pressBlockBtn>(root, "ShieldImage", b => b.parentSprite = root.gameObject, typeof(UISprite));
			});
		// The monster's hundred fist: its blows land by themselves, then it hands the fight back.
		foreach (string fist in new[] { "Screen_Combat/runeEffect/Panel_HundredFist", "Screen_Combat/runeEffect/Panel_HundredFist_Lv2" })
			Prefab(fist, new[] { typeof(panel_hundredFist) });
		// The monster's rune slash: nine symbols to tap on its own six buttons before its symbols fade.
		Prefab("Screen_Combat/runeEffect/Panel_MonRuneSlash", new[] { typeof(panel_monruneslash), typeof(TweenAlpha) }, () => {
			panel_monruneslash p = Find<panel_monruneslash>();
			p.GetComponent<TweenAlpha>().enabled = false;
			p.symbols = new System.Collections.Generic.List<GameObject>();
			for (int i = 1; i <= 9; i++) p.symbols.Add(Child<UISprite>(root, "slashSymbol" + i, null, typeof(TweenScale)).gameObject);
			p.qteButtons = new GameObject[6];
			for (int i = 1; i <= 6; i++)
				p.qteButtons[i - 1] = Child<panel_monruneslash_qtebtn>(root, "slashBtn" + i, b => { b.btnNum = i; b.controller = p; }, typeof(UISprite), typeof(UIButton)).gameObject;
			p.monSymbolArray = new panel_monruneslash_qtesymbol[9];
			for (int i = 1; i <= 9; i++) p.monSymbolArray[i - 1] = Child<panel_monruneslash_qtesymbol>(root, "monSymbol" + i);
		});
		// The player's rune slash: five runes to slash in order; the panel goes when the rune's time is up.
		Prefab("Screen_Combat/runeEffect/Panel_TouchSlash", new[] { typeof(panel_touchSlash), typeof(destorySelfDelay), typeof(TweenAlpha) }, () => {
			panel_touchSlash p = Find<panel_touchSlash>();
			p.myDestoryScript = p.GetComponent<destorySelfDelay>();
			p.targetObjects = new runeEffect_touchSlash[5];
			for (int i = 1; i <= 5; i++)
				p.targetObjects[i - 1] = Child<runeEffect_touchSlash>(root, "slashRune" + i, r => {
					r.myNo = i; r.controlScript = p; r.myFade = r.GetComponent<TweenAlpha>(); r.myPos = r.GetComponent<TweenPosition>();
				}, typeof(UISprite), typeof(TweenAlpha), typeof(TweenPosition));
		});
		// The combat result: the skip layer, the tap-on layer, the loot panels (held faded out), the rune
		// icon, the rating prompt and the remove-ad box (hidden until the code shows them) with their buttons.
		Scene("CombatResult", Ctl<sceneCtl_combatResult>(), CombatResult);
		// The character summary: the six skill slots, the skill-set switch, the rune type buttons, the
		// rune list (rows under its wrap content) with its buttons, each in the box it shows or hides,
		// the rune's level-up icon, a crystal button per colour that trades with its opposite, and the
		// god-gift panel with its shop.
		Scene("CharacterSummary", Ctl<sceneCtl_characterSum>(), () => root.GetChild(0).gameObject.AddComponent<Camera>(), CharacterSummary);
		Prefab("Prefabs/Panel_UnlimitedSkill", new[] { typeof(unlimitedSkillPanel), typeof(TweenAlpha) }, UnlimitedSkillPanel);
		// The settings: the language button (which the controller hides with the others), the switches
		// that open and cancel the reset question, and the two resets (0: to the logo, 1: a new game).
		Scene("SettingScreen", Ctl<sceneCtl_Setting>(), Obj<btn_setting_languageBtn>("btn_language", null),
			Obj<btn_setting_switchBtn>("btn_resetAsk", null), Obj<btn_setting_switchBtn>("btn_resetCancel", b => b.enableBtn = true),
			Obj<btn_setting_resetData>("btn_resetToLogo", null), Obj<btn_setting_resetData>("btn_resetToMainMenu", b => b.type = 1),
			() => { Find<sceneCtl_Setting>().btn_language = Find<btn_setting_languageBtn>().gameObject; });
		// The monster collection and world story panels (opened from the settings and the stage select):
		// the list under its fade with the rows under the wrap content, a type button per list (with
		// the two highlight sprites it finds by name) and the detail page, whose skill, loot and passive
		// buttons hold the icons it finds by name and whose map page has a note per map story.
		Prefab("Prefabs/Panel_MonsterCollect", new[] { typeof(monsterCollectPanel), typeof(TweenAlpha) },
			() => {
				monsterCollectPanel p = Find<monsterCollectPanel>();
				p.monsterCollectList = Child<TweenAlpha>(root, "monsterCollectList");
				ListView_MonsterCollect v = Child<ListView_MonsterCollect>(p.monsterCollectList, "ScrollView_MonsterCollect", null, typeof(UIScrollView), typeof(SpringPanel));
				UIWrapContent w = Child<UIWrapContent>(v, "wrapContent");
				v.listItemScript = Enumerable.Range(1, 6).Select(i => Child<ListViewItem_MonsterCollect>(w, "Item" + i, r => {
					r.texture_bg = Child<UITexture>(r, "texture_bg"); r.texture_runeIcon = Child<UITexture>(r, "texture_runeIcon"); }, typeof(UIWidget))).ToArray();
				v.listItem = v.listItemScript.Select(r => r.gameObject).ToArray();
				p.runeTypeButtons = Enumerable.Range(0, 5).Select(i => TypeBtn<btn_setting_monsterCollectType>("btn_" + (Monster.MonsterType)i, b => b.monsterType = (Monster.MonsterType)i)).ToArray();
				settingScreen_MonsterCollectDetail d = Child<settingScreen_MonsterCollectDetail>(root, "monsterCollectDetail", null, typeof(TweenAlpha));
				d.texture_monster = Child<UITexture>(d, "texture_monster"); d.monsterCrystalSprite = Child<UISprite>(d, "monsterCrystalSprite");
				d.skillButtons = Enumerable.Range(1, 6).Select(i => Icon(d, "btn_Skill" + i, "btnTexture")).ToArray();
				d.lootButtons = Enumerable.Range(1, 6).Select(i => Icon(d, "btn_Loot" + i, "btnTexture")).ToArray();
				d.lootContainers = d.lootButtons.Select(l => Child<UIWidget>(l.transform, "lootContainer").gameObject).ToArray();
				d.stillBufBtn = Icon(d, "btn_StillBuf", "Texture_Icon"); d.stillBufBtn2 = Icon(d, "btn_StillBuf2", "Texture_Icon");
			});
		Prefab("Prefabs/Panel_WorldStory", new[] { typeof(worldStoryPanel), typeof(TweenAlpha) },
			() => {
				worldStoryPanel p = Find<worldStoryPanel>();
				p.worldStoryList = Child<TweenAlpha>(root, "worldStoryList");
				ListView_WorldStory v = Child<ListView_WorldStory>(p.worldStoryList, "ScrollView_WorldStory", null, typeof(UIScrollView), typeof(SpringPanel));
				UIWrapContent w = Child<UIWrapContent>(v, "wrapContent");
				v.listItem = Enumerable.Range(1, 6).Select(i => Child<ListViewItem_WorldStory>(w, "Item" + i, null, typeof(UIWidget)).gameObject).ToArray();
				p.storyTypeButtons = Enumerable.Range(0, 5).Select(i => TypeBtn<btn_setting_worldStroyType>("btn_" + (WorldStory.WorldStoryID)(i * 1000), b => b.storyType = (WorldStory.WorldStoryID)(i * 1000))).ToArray();
				settingScreen_WorldStoryDetail d = Child<settingScreen_WorldStoryDetail>(root, "worldStoryDetail", null, typeof(TweenAlpha));
				d.mapNote = Enumerable.Range(1, 85).Select(i => Child<Transform>(d, "mapNote" + i).gameObject).ToArray();
				foreach (GameObject n in d.mapNote) n.SetActive(false);
			});
		// The ability guide: its four pages after the opening text, hidden until the guide turns to them.
		Prefab("Prefabs/Panel_AbilityGuide", new[] { typeof(panel_abilityGuide), typeof(TweenAlpha) },
			() => { Find<panel_abilityGuide>().guidePanel = Enumerable.Range(1, 4).Select(i => Menu("guidePanel" + i)).ToArray(); });
		Scene("StoreList", Ctl<sceneCtl_StoreList>());
		// The store's panels: the lucky chest (its chest button two levels down, as the button looks
		// for the panel there) and the potion maker with a crystal button per colour and two slots.
		Prefab("Prefabs/Panel_chest", new[] { typeof(chestPanel) },
			() => Child<btn_chest_press>(Child<UIWidget>(root, "Container"), "btn_Chest", b => {
				b.chestPanel = root.gameObject;
				b.particelEffect = Child<TweenScale>(root, "particelEffect"); b.brightEffect = Child<TweenAlpha>(root, "brightEffect");
			}, typeof(UITexture), typeof(TweenAlpha), typeof(TweenScale), typeof(UIPlayTween)));
		Prefab("Prefabs/Panel_PotionMake", new[] { typeof(sceneCtl_MakePotion), typeof(TweenAlpha) },
			() => {
				sceneCtl_MakePotion c = Find<sceneCtl_MakePotion>();
				c.crystalBtns = ((GlobatData.crystalType[])Enum.GetValues(typeof(GlobatData.crystalType))).Where(t => t != GlobatData.crystalType.CRYSTAL_NONE)
					.Select(t => Child<makePotion_crystalBtn>(root, "btn_" + t, b => b.myCrystalType = t)).ToArray();
				c.potionBtn01 = Child<makePotion_potionBtn>(root, "btn_Potion01", b => { b.myDBNumber = 1; Engine.LeaveEmpty(b, "explorePotionPanel"); });
				c.potionBtn02 = Child<makePotion_potionBtn>(root, "btn_Potion02", b => { b.myDBNumber = 2; Engine.LeaveEmpty(b, "explorePotionPanel"); });
			});
		// Gems bought with money (the products' gem counts), gold and shards bought with gems, each
		// set of buttons in its menu. The counts and rates are plain placeholders.
		Scene("SubScene_IAP", Ctl<sceneCtl_IAP>("sceneCtl_IAP"),
			() => {
				sceneCtl_IAP c = Find<sceneCtl_IAP>();
				c.menu_IAP = Menu("menu_IAP"); c.menu_Gold = Menu("menu_Gold"); c.menu_Shard = Menu("menu_Shard");
				int[] gems = { 10, 60, 130 }, costs = { 5, 20 }, gold = { 5000, 25000 }, shards = { 50, 250 };
				c.iap_button_array = Enumerable.Range(0, 3).Select(i => Child<IAP_Button>(c.menu_IAP.transform, "btn_Gem0" + (i + 1),
					b => { b.iapID = "gems0" + (i + 1); b.diamonNumber = gems[i]; }, typeof(UIButton))).ToArray();
				c.gold_button_array = Enumerable.Range(0, 2).Select(i => Child<goldExchangeBtn>(c.menu_Gold.transform, "btn_Gold0" + (i + 1),
					b => { b.myDiamonCost = costs[i]; b.myGold = gold[i]; }, typeof(UIButton))).ToArray();
				c.shard_button_array = Enumerable.Range(0, 2).Select(i => Child<shardExchangeBtn>(c.menu_Shard.transform, "btn_Shard0" + (i + 1),
					b => { b.myDiamonCost = costs[i]; b.myGold = shards[i]; }, typeof(UIButton))).ToArray();
			});
		Scene("SubScene_BuyMap", Ctl<sceneCtl_BuyMap>(), Obj<sl_btn_buyMap>("btn_yes", null, typeof(UIButton)),
			() => { sceneCtl_BuyMap c = Find<sceneCtl_BuyMap>(); c.btn_yes = c.buyYesBtn = Find<sl_btn_buyMap>().gameObject; });
		// The bar: its event window (the dice game's restart question uses the same one) and the dice
		// game, each symbol button with its texture and, under it, its result label.
		Scene("SubScene_Bar", Ctl<sceneCtl_Bar>(), Obj<eventOptionPanel>("eventWindow", w => w.GetComponent<TweenAlpha>().enabled = false, typeof(TweenAlpha)),
			Obj<gamblePanel>("Panel_Gamble", g => {
				g.panel_Gamble = g.GetComponent<TweenAlpha>(); g.panel_Gamble.enabled = false;
				string[] names = { "power", "money", "desire" };
				UIButton[] b = new UIButton[3]; UISubLabel[] r = new UISubLabel[3];
				for (int i = 0; i < 3; i++)
				{
					b[i] = Child<UIButton>(g, "btn_" + names[i], x => x.GetComponent<TweenRotation>().enabled = false, typeof(UITextureBtn), typeof(TweenRotation));
					Child<UITexture>(b[i], "btnTexture");
					r[i] = Child<UISubLabel>(b[i], "label_result_" + names[i], x => x.GetComponent<TweenScale>().enabled = false, typeof(UILabel), typeof(TweenScale));
				}
				g.btn_power = b[0]; g.btn_money = b[1]; g.btn_desire = b[2];
				g.label_result_power = r[0]; g.label_result_money = r[1]; g.label_result_desire = r[2];
			}, typeof(TweenAlpha)));
		// The chest of a finished endless-tower mission: its chest button two levels down, as in the store's.
		Prefab("Prefabs/Panel_ETmission_chest", new[] { typeof(chestPanel) }, () => Find<chestPanel>().isETMissionChest = true,
			() => Child<btn_chest_press>(Child<UIWidget>(root, "Container"), "btn_Chest", b => {
				b.chestPanel = root.gameObject;
				b.particelEffect = Child<TweenScale>(root, "particelEffect"); b.brightEffect = Child<TweenAlpha>(root, "brightEffect");
			}, typeof(UITexture), typeof(TweenAlpha), typeof(TweenScale), typeof(UIPlayTween)));
		// Start order as the shop needs it: the rows (they find their list in Start), the controller
		// (it fills the list), then the list and its wrap (that show the rows).
		Scene("SubScene_RuneStore",
			() => { for (int i = 1; i <= 6; i++) new GameObject("RuneItem" + i, typeof(UIWidget), typeof(ListViewItem_RuneShop)); },
			Ctl<sceneCtl_RuneShop>(),
			Obj<ListView_RuneShop>("ScrollView_Rune", v => {
				UIWrapContent w = Child<UIWrapContent>(v, "wrapContent");
				v.listItem = Enumerable.Range(1, 6).Select(i => GameObject.Find("RuneItem" + i)).ToArray();
				foreach (GameObject g in v.listItem) g.transform.SetParent(w.transform, false);
			}, typeof(UIScrollView)),
			() => {
				Rune.RuneGameList[] types = { Rune.RuneGameList.RUNE_GROUP_1_ATTACK, Rune.RuneGameList.RUNE_GROUP_3_RECOVERY, Rune.RuneGameList.RUNE_GROUP_4_BUFFER, Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER };
				string[] names = { "btn_Attack", "btn_Recovery", "btn_Buffer", "btn_Debuffer" };
				Find<sceneCtl_RuneShop>().runeTypeButtons = types.Select((t, i) => {
					btn_sl_runeShopType b = Child<btn_sl_runeShopType>(root, names[i], x => x.runeType = t);
					Child<UISprite>(b, "Sprite_On1"); Child<UISprite>(b, "Sprite_On2");
					return b.gameObject;
				}).ToArray();
			});
		Scene("SubScene_Arena", Ctl<sceneCtl_Arena>());
		// The language choices, opened over the settings: here they have no logo controller.
		Scene("SubScene_LanguageSetting", Obj<btn_setting_languageSelect>("繁中", b => b.mLanguage = "繁中"),
			Obj<btn_setting_languageSelect>("简中", b => b.mLanguage = "简中"), Obj<btn_setting_languageSelect>("English", b => b.mLanguage = "English"),
			Obj<btn_setting_languageSelect>("Russia", b => b.mLanguage = "Russia"),
			() => { foreach (btn_setting_languageSelect b in root.GetComponentsInChildren<btn_setting_languageSelect>()) Engine.LeaveEmpty(b, "controller"); });
		// The ladder's five monster portraits, the next enemy at the right edge, the others stepping in.
		Scene("Scene_LadderArena", Ctl<sceneCtl_LadderPreview>(),
			() => { Find<sceneCtl_LadderPreview>().monsterImage = Enumerable.Range(0, 5).Select(i => Child<ladderScreen_MonsterImage>(root, "monsterImage" + (i + 1),
				m => { m.imageNumber = i; m.GetComponent<TweenPosition>().enabled = false; }, typeof(UITexture), typeof(TweenPosition))).ToArray(); });
		// The rank screen: its tap layer, its leaderboard button, and the fight's result dialog, whose
		// fade-in, once this fight's numbers are shown, hands on to adding them to the records.
		Scene("SubScene_ArenaRank", Ctl<sceneCtl_Rank>(), Obj<tapToContinue>("tapLayer", null),
			Obj<btn_leaderboard>("btn_leaderboard", b => b.myID = GameCenter.LeaderboardID.LID_ARENA_LADDER, typeof(UIButton)),
			Obj<TweenAlpha>("combatResultDialog", t => {
				t.from = 0; t.delay = 3; t.onFinished.Add(new EventDelegate(Find<sceneCtl_Rank>(), "addArenaDBValue")); t.gameObject.SetActive(false);
			}),
			() => {
				sceneCtl_Rank c = Find<sceneCtl_Rank>();
				c.leaderboardBtn = Find<btn_leaderboard>().gameObject; c.combatResultDialog = Find<TweenAlpha>().gameObject;
			});
		Scene("SubScene_RuneTemple", Ctl<sceneCtl_runeTemple>(),
			() => { Find<sceneCtl_runeTemple>().btnArray = Enumerable.Range(1, 6).Select(i => Child<btn_runeTemple>(root, "btn_God" + i, b => b.myBtnNumber = i, typeof(UIButton))).ToArray(); });
		Scene("Scene_RuneEnhanceForge", Ctl<sceneCtl_runeForge>(),
			() => { Find<sceneCtl_runeForge>().skillButtons = Enumerable.Range(1, 6).Select(i => SkillBtn<pressForgeSkillBtn>("btn_Skill" + i)).ToArray(); });
		Scene("Scene_GoldAbility", Ctl<sceneCtl_goldAbility>(),
			() => {
				sceneCtl_goldAbility c = Find<sceneCtl_goldAbility>();
				c.btn_left = Child<screen_goldAbility_arrowBtn>(root, "btn_left", null, typeof(UIButton)).GetComponent<UIButton>();
				c.btn_right = Child<screen_goldAbility_arrowBtn>(root, "btn_right", null, typeof(UIButton)).GetComponent<UIButton>();
			});
		// The manual's entries, each named after its title key, and the god-gift guide with a highlight per page, in its display order.
		Scene("SubScene_UserManual", () => { for (int i = 13; i <= 17; i++) Obj<userManual_titleBtn>("UserManual_Title" + i, null)(); },
			Obj<godGiftGuide>("godGiftGuide", g => g.brightTexture = new[] { "RED", "GREEN", "PURPLE", "WHITE", "YELLOW", "BLUE" }
				.Select(c => Child<Transform>(g, "bright_" + c, t => t.gameObject.SetActive(false)).gameObject).ToArray()));
		// A skin of each kind of price (money, gems, gold) and the skin shop's other buttons; the
		// compass and its pointer show the skin in use, stepping together through the owned ones.
		Scene("SubScene_Skin", Ctl<sceneCtl_Skin>(),
			() => {
				sceneCtl_Skin c = Find<sceneCtl_Skin>();
				c.iap_button_array = new[] { SkinBtn("btn_BladeCompass", "compass01") };
				c.diamond_button_array = new[] { SkinBtn("btn_StarlightCompass", "compass07", 100), SkinBtn("btn_FeatherCompass", "compass08", 0, 30000) };
				c.sigil_array = new[] { SkinBtn("btn_SigilDiscernment", "sigil01") };
				c.other_array = new[] { SkinBtn("btn_Conqueror", "combo01") };
				for (int i = 1; i <= 4; i++) Child<skinTypeBtn>(root, "btn_Type" + i, b => { b.type = i; b.selectFlg = i == 1; });
				Child<setController>(root, "setController");
				changableSkinUI compass = Child<changableSkinUI>(root, "Sprite_Compass", s => s.myUIType = GlobatData.skinableUIType.UI_COMPASS, typeof(UISprite));
				compass.subSkinUI = Child<changableSkinUI>(compass, "Sprite_CompassPointer", s => s.myUIType = GlobatData.skinableUIType.UI_COMPASS_POINTER, typeof(UISprite));
				compass.subSkinUI.subSkinUI = compass;
			});
		Scene("Scene_CloudSave", Ctl<sceneCtl_cloudSave>());
		Scene("scene_RealityPool", Ctl<sceneCtl_realityPool>(),
			() => { Find<sceneCtl_realityPool>().godGiftButtons = Enumerable.Range(1, 6).Select(i => Child<realityPoolGodGiftBtn>(root, "GodGift" + i, b => b.myGodGiftNo = i, typeof(UISprite))).ToArray(); });
		Scene("Scene_MountainHeart", Ctl<sceneCtl_mountainHeart>(),
			() => {
				sceneCtl_mountainHeart c = Find<sceneCtl_mountainHeart>();
				c.skillButtons = Enumerable.Range(1, 6).Select(i => SkillBtn<preeeMountSkillBtn>("btn_Skill" + i)).ToArray();
				c.colorSelectBtn = ((GlobatData.crystalType[])Enum.GetValues(typeof(GlobatData.crystalType))).Where(t => t != GlobatData.crystalType.CRYSTAL_NONE)
					.Select(t => Child<pressMountColorBtn>(root, "btn_" + t, b => b.myColor = t)).ToArray();
			});
	}

	static readonly Rune.RuneGameList[] RuneTypes = { Rune.RuneGameList.RUNE_GROUP_1_ATTACK, Rune.RuneGameList.RUNE_GROUP_3_RECOVERY,
		Rune.RuneGameList.RUNE_GROUP_4_BUFFER, Rune.RuneGameList.RUNE_GROUP_5_DEBUFFER, Rune.RuneGameList.RUNE_GROUP_6_COMPOSE };
	/// Opposite colours side by side: red and blue, green and yellow, white and purple.
	static readonly GlobatData.crystalType[] Colours = { GlobatData.crystalType.CRYSTAL_RED, GlobatData.crystalType.CRYSTAL_BLUE,
		GlobatData.crystalType.CRYSTAL_GREEN, GlobatData.crystalType.CRYSTAL_YELLOW, GlobatData.crystalType.CRYSTAL_WHITE, GlobatData.crystalType.CRYSTAL_PURPLE };

	static void CharacterSummary()
	{
		sceneCtl_characterSum c = Find<sceneCtl_characterSum>();
		c.skillButtons = Enumerable.Range(1, 6).Select(i => { pressRuneBtn b = Child<pressRuneBtn>(root, "btn_Skill" + i, x => x.btnNum = i, typeof(UIButton));
			Child<UITexture>(b, "btnTexture"); return b.gameObject; }).ToArray();
		playerSum_btnSkillSet set = Child<playerSum_btnSkillSet>(root, "skillSet");
		set.skillSetBtn01 = Child<UIButton>(set, "btn_SkillSet1").gameObject; set.skillSetBtn02 = Child<UIButton>(set, "btn_SkillSet2").gameObject;
		c.runeTypeButtons = RuneTypes.Select(t => TypeBtn<playerSum_btnRuneType>("btn_" + t, b => b.type = t)).ToArray();
		ListView v = Child<ListView>(root, "SkillScrollView", null, typeof(UIScrollView), typeof(SpringPanel));
		UIWrapContent w = Child<UIWrapContent>(v, "wrapContent");
		v.listItemScript = Enumerable.Range(1, 5).Select(i => Child<ListViewItem>(w, "SkillItem" + i, null, typeof(UIWidget))).ToArray();
		v.listItem = v.listItemScript.Select(r => r.gameObject).ToArray();
		v.wrapContent = w;
		v.infoBtn = Child<UIButton>(Child<UIWidget>(root, "box_Info"), "btn_Info", null, typeof(playerSum_btnInfo));
		v.enhanceBtn = Child<UIButton>(Child<UIWidget>(root, "box_Enhance"), "btn_Enhance");
		v.enhanceBtnInInfoPanel = Child<UIButton>(Child<UIWidget>(root, "box_InfoEnhance"), "btn_InfoEnhance");
		v.okBtn = Child<UIButton>(Child<UIWidget>(root, "box_OKNoSkill"), "btn_OKNoSkill", null, typeof(playerSum_btnOKNoSkill));
		v.runeOverviewBtn = Child<UIButton>(Child<UIWidget>(root, "box_RuneOverview"), "btn_RuneOverview");
		Child<playerSum_btnOK>(root, "btn_RuneOK", b => b.isSet = true, typeof(UIButton));
		v.reutnrBtn = Child<playerSum_btnOK>(root, "btn_RuneReturn", null, typeof(UIButton)).GetComponent<UIButton>();
		Child<UITexture>(Child<playerSum_btnRuneLvUp>(root, "btn_RuneLvUp", null, typeof(UIButton)), "btnTexture");
		string[] names = Colours.Select(t => t.ToString().Substring(8).ToLower()).ToArray();
		T Field<T>(string f, params Type[] with) where T : Component { T x = Child<T>(c, f, null, with); typeof(sceneCtl_characterSum).GetField(f).SetValue(c, x); return x; }
		UILabel[] value = names.Select(n => Field<UILabel>("crystal_value_" + n)).ToArray();
		UILabel[] percentage = names.Select(n => Field<UILabel>("crystal_percentage_" + n, typeof(TweenAlpha))).ToArray();
		UILabel[] added = names.Select(n => Field<UILabel>("crystal_addValue_" + n)).ToArray();
		UISprite[] fill = names.Select(n => Field<UISprite>("crystal_sprite_" + (n == "purple" ? "pruple" : n))).ToArray();
		for (int i = 0; i < 6; i++)
		{
			int o = i ^ 1;
			Child<playerSum_btnAddAbility>(root, "btn_Add_" + names[i], b => {
				b.crystal_value_mine = value[i]; b.crystal_value_opp = value[o]; b.crystal_percentage_mine = percentage[i]; b.crystal_percentage_opposite = percentage[o];
				b.crystal_addValue_mine = added[i]; b.crystal_addValue_opposite = added[o]; b.crystal_sprite_mine = fill[i]; b.crystal_sprite_opposite = fill[o];
				b.oppType = Colours[o];
			}, typeof(UIButton));
		}
		Child<playerSum_ApplyCancelAbilityChange>(root, "Panel_AbilityConfirm", null, typeof(TweenAlpha));
		// The rune overview (the other way to pick a slot's rune): a page of rune buttons, its type
		// buttons, the page arrows and dots (each dot in the box it shows), its enhance button's box.
		runeSummaryController sum = Child<runeSummaryController>(root, "Panel_RuneOverview", null, typeof(TweenAlpha));
		sum.myFade = sum.GetComponent<TweenAlpha>();
		sum.runeButtons = Enumerable.Range(1, 6).Select(i => Child<pressRuneSumBtn>(sum, "btn_RuneSum" + i, b => b.myIcon = Child<UITexture>(b, "btnTexture"), typeof(UIButton))).ToArray();
		sum.typeButtons = RuneTypes.Select(t => { runeSummaryTypeButton b = Child<runeSummaryTypeButton>(sum, "btn_Sum_" + t, x => x.type = t, typeof(UIButton));
			Child<UISprite>(b, "Sprite_On1"); Child<UISprite>(b, "Sprite_On2"); return b; }).ToArray();
		sum.pageIndictor = Child<runeSummaryPageIndictor>(sum, "pageIndicator");
		sum.pageIndictor.indicatorArray = Enumerable.Range(1, 12).Select(i => Child<UISprite>(Child<UIWidget>(sum.pageIndictor, "page" + i), "dot")).ToArray();
		Child<runeSummaryArrow>(sum, "btn_RuneSumPrev", a => a.isNext = false, typeof(UIButton));
		Child<runeSummaryArrow>(sum, "btn_RuneSumNext", null, typeof(UIButton));
		sum.enhanceBtn = Child<UIButton>(Child<UIWidget>(sum, "box_RuneSumEnhance"), "btn_RuneSumEnhance");
		sum.enhanceBtnInInfoPanel = v.enhanceBtnInInfoPanel;
		sum.gameObject.SetActive(false);
		// The god-gift panel: a container per colour, a drag item per gift kind (every kind that has a
		// rune), and the shop: its three items (which report to the panel's one inventory and buy
		// button) and the buy and guide buttons, off until an item is picked.
		dragGodGiftInventory inv = Child<dragGodGiftInventory>(root, "Panel_GodGift");
		foreach (GlobatData.crystalType t in Colours) Child<godGiftContainer>(inv, "godGiftContainer_" + t.ToString().Substring(8).ToLower(), x => x.crystalType = t);
		foreach (GodGift.GodGiftList g in Enum.GetValues(typeof(GodGift.GodGiftList)))
			if (g != GodGift.GodGiftList.GOD_GIFT_NONE && g != GodGift.GodGiftList.ET_SAVE_SYMBOL && !g.ToString().EndsWith("_START") && !g.ToString().EndsWith("_END"))
				Child<CustomDragDropItem>(inv, g.ToString(), x => x.myGodGiftID = g);
		for (int i = 1; i <= 3; i++) Child<godGiftShopItem>(inv, "GodGiftItem" + i, x => x.myItemNumber = i, typeof(UISprite));
		godGiftShopBuyBtn buy = Child<godGiftShopBuyBtn>(inv, "btn_BuyGodGift", null, typeof(UIButton));
		Engine.LeaveEmpty(buy, "currentSelectItem");
		(inv.buyBtn = buy.GetComponent<UIButton>()).isEnabled = false;
		(inv.guideBtn = Child<UIButton>(inv, "btn_GodGiftGuide")).isEnabled = false;
		// The guide shown after the first boss (hidden until then): its own slot buttons over the
		// block layer, the one rune row it brings in and the god-gift guide's button.
		platerSum_GameGuide guide = Child<platerSum_GameGuide>(root, "Panel_GameGuide");
		guide.skillButtons = Enumerable.Range(1, 6).Select(i => { pressRuneBtn b = Child<pressRuneBtn>(guide, "btn_GuideSkill" + i, x => x.btnNum = i, typeof(UIButton));
			Child<UITexture>(b, "btnTexture"); return b.gameObject; }).ToArray();
		guide.skillItem = Child<ListViewItem>(guide, "guideSkillItem", x => x.isGameGuideBtn = true, typeof(UIWidget), typeof(TweenAlpha));
		guide.skillItem.gameObject.SetActive(false);
		guide.godGiftBtn = Child<UIButton>(guide, "btn_GuideGodGift", b => b.onClick.Add(new EventDelegate(guide, "pressGodGiftBtn"))).gameObject;
		guide.godGiftBtn.SetActive(false);
		c.panelGameGuide = guide.gameObject;
		guide.gameObject.SetActive(false);
	}

	/// The unlimited-skill panel: the skill list (rows under its wrap content, each name box shown only
	/// for owned skills), its buttons in their boxes, and the enhance panel (hidden until opened) with
	/// its rune slot, its rune list, a crystal button per colour, its OK button and the skill cards.
	static void UnlimitedSkillPanel()
	{
		unlimitedSkillPanel p = Find<unlimitedSkillPanel>();
		ListView_UnlimitedSkill v = Child<ListView_UnlimitedSkill>(root, "ScrollView_UnlimitedSkill", null, typeof(UIScrollView), typeof(SpringPanel));
		p.wrapControl = v.wrapContent = Child<UIWrapContent>(v, "wrapContent");
		v.listItem = Enumerable.Range(1, 6).Select(i => Child<ListViewItem_UnlimitedSkill>(v.wrapContent, "USItem" + i, r => {
			r.listView = v; r.label_customName = Child<UILabel>(Child<UIWidget>(r, "box_customName"), "label_customName"); }, typeof(UIWidget)).gameObject).ToArray();
		v.infoBtn = Child<UIButton>(Child<UIWidget>(root, "box_USInfo"), "btn_USInfo");
		v.okBtn = Child<UIButton>(Child<UIWidget>(root, "box_USOK"), "btn_USOK");
		v.enhanceBtn = Child<UIButton>(Child<UIWidget>(root, "box_USEnhance"), "btn_USEnhance");
		p.enhanceBtn = v.enhanceBtn.transform.parent.gameObject;
		ultimateSkillEnhancePanel e = Child<ultimateSkillEnhancePanel>(root, "Panel_USEnhance", null, typeof(TweenAlpha));
		e.runeBtn = Child<ultimateSkillEnhancePanel_runeBtn>(e, "btn_USRune", null, typeof(UITexture));
		Child<UITexture>(e.runeBtn, "btnTexture");
		TweenAlpha list = Child<TweenAlpha>(e, "Panel_USRuneList");
		ListView_UltimateSkillEnhanceRuneList l = Child<ListView_UltimateSkillEnhanceRuneList>(list, "ScrollView_USRune", null, typeof(UIScrollView), typeof(SpringPanel));
		l.wrapContent = Child<UIWrapContent>(l, "wrapContent");
		l.listItem = Enumerable.Range(1, 5).Select(i => Child<ListViewItem_UltimateSkillEnhanceRuneList>(l.wrapContent, "USRuneItem" + i, r => r.myListView = l, typeof(UIWidget)).gameObject).ToArray();
		list.gameObject.SetActive(false);
		e.runeBtn.runeListPanel = list;
		e.runeTypeButtons = RuneTypes.Select(t => { ultimateSkillEnhancePanel_typeBtn b = Child<ultimateSkillEnhancePanel_typeBtn>(e, "btn_US_" + t, x => x.type = t, typeof(UIButton));
			Child<UISprite>(b, "Sprite_On1"); Child<UISprite>(b, "Sprite_On2"); return b.gameObject; }).ToArray();
		e.crystalBtns = Colours.Select(t => Child<ultimateSkillEnhancePanel_crystalBtn>(e, "btn_USCrystal_" + t.ToString().Substring(8).ToLower(), b => b.myCrystalType = t, typeof(UIButton))).ToArray();
		// The OK button of the rune list takes the rune; the result's OK (and each compared card's) saves and closes.
		GameObject OK(Component parent, string name) { return Child<ultimateSkillEnhancePanel_OKBtn>(parent, name, b => b.runeListPanel = list, typeof(UIButton)).gameObject; }
		OK(list, "btn_USRuneOK");
		e.testOKBtn = OK(e, "btn_USResultOK");
		e.skillItem_Original = Child<ultimateSkillEnhancePanel_skillItem>(e, "skillItem_Original");
		e.skillItem_New = Child<ultimateSkillEnhancePanel_skillItem>(e, "skillItem_New");
		e.skillItem_CompareOriginal = Child<ultimateSkillEnhancePanel_skillItem>(e, "skillItem_CompareOriginal", x => { x.enableSelect = true; x.okBtn = OK(x, "btn_USOriginalOK"); });
		e.skillItem_CompareTemp = Child<ultimateSkillEnhancePanel_skillItem>(e, "skillItem_CompareTemp", x => { x.enableSelect = true; x.okBtn = OK(x, "btn_USTempOK"); });
		e.skillItem_CompareOriginal.otherItem = e.skillItem_CompareTemp; e.skillItem_CompareTemp.otherItem = e.skillItem_CompareOriginal;
		e.gameObject.SetActive(false);
	}

	static void Scene(string name, params Action[] parts)
	{
		Engine.RegisterScene(name, () =>
		{
			GameObject r = new GameObject(name.StartsWith("SubScene") ? "UI Root Sub" : "UI Root");
			r.tag = "Root";
			r.AddComponent<UIRoot>();
			r.AddComponent<UIPanel>();
			r.AddComponent<rootFadeControl>();
			root = r.transform;
			Obj<UICamera>(name.StartsWith("SubScene") ? "CameraSub" : "Camera", null)();
			foreach (Action part in parts) part();
		});
	}

	/// The scene's controller sits on its camera, where the game's code looks for it.
	static Action Ctl<T>(string cameraTag = "MainCamera") where T : Component
	{
		return () =>
		{
			GameObject camera = root.GetChild(0).gameObject;
			camera.tag = cameraTag;
			camera.AddComponent<T>();
		};
	}

	static T Find<T>() { return root.GetComponentsInChildren<T>(true)[0]; }

	/// A prefab that the game loads by path, built like a scene: its root (named after the file) with
	/// the scripts that the prefab file puts there, and the parts under it.
	static void Prefab(string path, Type[] on, params Action[] parts)
	{
		Engine.RegisterPrefab(path, () =>
		{
			Transform scene = root;
			GameObject r = new GameObject(path.Substring(path.LastIndexOf('/') + 1), on);
			root = r.transform;
			try { foreach (Action part in parts) part(); }
			finally { root = scene; }
			return r;
		});
	}

	/// A type button of a collection panel: the tween that brings it in and its two highlight sprites.
	static GameObject TypeBtn<T>(string name, Action<T> set) where T : Component
	{
		T b = Child<T>(root, name, set, typeof(UIButton), typeof(TweenByPosition));
		Child<UISprite>(b, "Sprite_On1"); Child<UISprite>(b, "Sprite_On2");
		return b.gameObject;
	}

	/// A skill, loot or passive button of the monster detail page, with its icon and cooldown sprite.
	static GameObject Icon(Component parent, string name, string icon)
	{
		settingScreen_SkillBtn b = Child<settingScreen_SkillBtn>(parent, name, null, typeof(UIButton));
		Child<UITexture>(b, icon); Child<UISprite>(b, "Sprite_coolDown");
		return b.gameObject;
	}

	/// A menu of a store screen: hidden until the screen shows it.
	static GameObject Menu(string name)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(root, false);
		g.SetActive(false);
		return g;
	}

	/// A skin shop button: its product, and its price in gems or gold (none: sold for money).
	static buySkinBtn SkinBtn(string name, string product, int gems = 0, int gold = 0)
	{
		return Child<buySkinBtn>(root, name, b => { b.iapID = "com.melvivio.runerebirth." + product; b.diamonCost = gems; b.goldCost = gold; }, typeof(UIButton));
	}

	/// An object under another one, as the scene file holds it (a list's items, a button's label).
	static T Child<T>(Component parent, string name, Action<T> set = null, params Type[] with) where T : Component
	{
		GameObject g = new GameObject(name, with);
		g.transform.SetParent(parent.transform, false);
		T c = g.GetComponent<T>() ?? g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// The combat screen's skill and QTE buttons (slot numbers 1-6), the buffer icons and the QTE symbols.
	static void CombatButtons()
	{
		for (int i = 0; i < 6; i++)
		{
			pressSkillBtn s = Child<pressSkillBtn>(root, "skillBtn" + (i + 1), null, typeof(UIButton), typeof(TweenByPosition));
			Child<UILabel>(s, "Label_SkillName"); Child<UISprite>(s, "Sprite_coolDown"); Child<UITexture>(s, "btnTexture");
			Child<pressQTEBtn>(root, "qteBtn" + (i + 1), q => q.btnNum = i + 1, typeof(UISprite), typeof(UIButton), typeof(TweenByPosition), typeof(TweenScale));
		}
		foreach (string side in new[] { "playerBuffer", "playerDeBuffer", "enemyBuffer", "enemyDeBuffer" }) BufferBtns(side);
		Transform panel = new GameObject("Panel_Symbol", typeof(TweenAlpha)).transform;
		panel.SetParent(root, false);
		for (int i = 0; i < 12; i++) Child<UISprite>(panel, "symbol" + (i + 1), null, typeof(TweenScale)).gameObject.SetActive(false);
	}

	/// The rest of the combat screen as the controller finds it: its arrays, the objects that start
	/// out hidden, the panels whose buttons the player taps, the guide's message.
	static void CombatScreen()
	{
		sceneCtl_combat c = Find<sceneCtl_combat>();
		c.skillButtons = root.GetComponentsInChildren<pressSkillBtn>(true).Select(b => b.gameObject).ToArray();
		c.qteButtons = root.GetComponentsInChildren<pressQTEBtn>(true).Select(b => b.gameObject).ToArray();
		c.skillButtonPosition = new Vector3[6];
		Transform symbols = root.Find("Panel_Symbol");
		c.symbolPanel = symbols.GetComponent<TweenAlpha>();
		c.symbols = symbols.GetComponentsInChildren<UISprite>(true).Select(x => x.gameObject).ToList();
		// Set by the fight itself (a rune's effect on screen, the button it sits on).
		foreach (string f in new[] { "effect_tornado", "effect_shadowBlade", "ParasiticBtn", "blindFightObj", "runeBreakAnimate", "crystalShieldObject" }) Engine.LeaveEmpty(c, f);
		Find<changeQteBtnSkin>().qteButtons = root.GetComponentsInChildren<pressQTEBtn>(true);
		GameObject[] buffers = root.GetComponentsInChildren<pressBufferBtn>(true).Select(b => b.gameObject).ToArray();
		c.playerBufferBtns = buffers.Take(3).ToArray(); c.playerDeBufferBtns = buffers.Skip(3).Take(3).ToArray();
		c.enemyBufferBtns = buffers.Skip(6).Take(3).ToArray(); c.enemyDeBufferBtns = buffers.Skip(9).ToArray();
		c.pauseBtn = Find<pressPauseBtn>().GetComponent<UIButton>();
		c.monsterSkillBtn = Find<pressMonsterSkillBtn>().gameObject;
		// The monster's picture: a tap on it strikes during the hundred fist; its colour tween glows for ranked and tower monsters.
		c.monsterBreathImage = Child<UITexture>(root, "monsterBreathImage", null, typeof(combatScreen_monsterBreathImage), typeof(TweenPosition), typeof(TweenHeight), typeof(TweenColor), typeof(BoxCollider));
		c.monsterBreathImage.GetComponent<TweenPosition>().enabled = c.monsterBreathImage.GetComponent<TweenHeight>().enabled = c.monsterBreathImage.GetComponent<TweenColor>().enabled = false;
		// The six god-colour buttons: one held down changes how the hits land.
		panel_colorLight colour = Child<panel_colorLight>(root, "Panel_ColorLight");
		for (int i = 1; i <= 6; i++) Child<pressColorBtn>(colour, "colorBtn" + i, b => { b.myColorValue = i; b.panelControl = colour; }, typeof(UISprite), typeof(UIButton));
		// The monster's name; with the arena title the scene has two sub-labels, so neither stands in for the others.
		c.monsterName = Child<UISubLabel>(root, "monsterName", null, typeof(UILabel));
		// The critical sword shows only while a critical hit is ready.
		c.criticalIcon = Child<UISprite>(root, "criticalIcon");
		Child<UISprite>(c.criticalIcon, "Sprite_CriticalCountDown");
		c.criticalIcon.gameObject.SetActive(false);
		// The cool-down sprites draw from one atlas, whose material the fight swaps.
		UIAtlas atlas = Child<UIAtlas>(root, "Atlas_CoolDown");
		foreach (UISprite sprite in root.GetComponentsInChildren<UISprite>(true).Where(x => x.name == "Sprite_coolDown")) sprite.atlas = atlas;
		// The return button (back from the QTE to the skills) and the guide's message sit on panels of their own.
		Transform back = new GameObject("Panel_Return").transform;
		back.SetParent(root, false);
		c.returnBtn = new GameObject("returnBtn");
		c.returnBtn.transform.SetParent(back, false);
		Child<UIButton>(c.returnBtn.transform, "Btn_Return", b => b.onClick.Add(new EventDelegate(c, "returnBtnClick")), typeof(UISprite));
		c.returnBtn.SetActive(false);
		// After a paid continue the fight starts paused under the raise message: next, then close.
		combatScreen_RaisePanel raise = Child<combatScreen_RaisePanel>(root, "Panel_Raise", null, typeof(TweenAlpha));
		raise.GetComponent<TweenAlpha>().enabled = false;
		raise.nextBtn = Child<UIButton>(raise, "btn_Next", b => b.onClick.Add(new EventDelegate(raise, "pressNextBtn")), typeof(UISprite)).gameObject;
		raise.closeBtn = Child<UIButton>(raise, "btn_Close", b => b.onClick.Add(new EventDelegate(raise, "pressCloseBtn")), typeof(UISprite)).gameObject;
		(c.raiseMessagePanel = raise.gameObject).SetActive(false);
		// The skill description (a long press, a god gift's first use): its parts found by name, and its close button.
		UISprite info = Child<UISprite>(root, "Panel_SkillDescription", null, typeof(TweenAlpha));
		info.GetComponent<TweenAlpha>().enabled = false;
		Child<UITexture>(info, "Texture_Runeicon"); Child<UISprite>(info, "Sprite_GodGiftIcon"); Child<Transform>(info, "Container_Ability");
		foreach (string l in new[] { "Label_RuneName", "Label_Description", "Label_Type", "Label_GodName", "Label_NewUnlock" }) Child<UILabel>(info, l);
		Child<UILabel>(Child<UISprite>(info, "Sprite_Cost"), "Label_Cost"); Child<UILabel>(Child<UISprite>(info, "Sprite_Cooldown"), "Label_Cooldown");
		Child<pressSkillDescriptionClose>(info, "Sprite_Close", null, typeof(UISprite)).gameObject.SetActive(false);
		c.skillDescriptionLayer = info.gameObject;
		// The lose panel's offer: continue (a gem) or not.
		GameObject lose = c.combatLosePlane = new GameObject("Panel_Lose");
		lose.transform.SetParent(root, false);
		Child<UIButton>(lose.transform, "btn_Continue", b => b.onClick.Add(new EventDelegate(c, "pressedContinue")), typeof(UISprite));
		Child<UIButton>(lose.transform, "btn_DontContinue", b => b.onClick.Add(new EventDelegate(c, "dontContinue")), typeof(UISprite));
		lose.SetActive(false);
		sceneCtl_combatGuide guide = Find<sceneCtl_combatGuide>();
		guide.skill_button = c.skillButtons[5];
		UISprite message = Child<UISprite>(guide, "Panel_GuideMessage");
		guide.label_guideMessage = Child<UILabel>(message, "label_guideMessage");
		guide.btn_msg_nextPage = Child<UIButton>(message, "btn_msg_nextPage", b => b.onClick.Add(new EventDelegate(guide, "nextBtn")), typeof(UISprite)).gameObject;
		guide.btn_msg_close = Child<UIButton>(message, "btn_msg_close", b => b.onClick.Add(new EventDelegate(guide, "closeBtn")), typeof(UISprite)).gameObject;
		guide.label_guideMessage.transform.parent.gameObject.SetActive(false);
	}

	/// A buffer icon of the combat screen (one of three a side), with the parts it finds by name.
	static void BufferBtns(string name)
	{
		for (int i = 0; i < 3; i++)
		{
			pressBufferBtn b = Child<pressBufferBtn>(root, name + (i + 1), null, typeof(UIButton), typeof(TweenAlpha), typeof(TweenScale));
			Child<UITexture>(b, "Texture_Icon"); Child<UISprite>(b, "Sprite_coolDown"); Child<UILabel>(b, "Label_countDown");
			b.gameObject.SetActive(false);
		}
	}

	/// A stage button of the stage select: the stage values its OnClick passes on, and the children
	/// that the stage select finds by name (its highlight and its name label).
	static stageBtn StageBtn(Component parent, string name, int hexValue, DungeonList.stageType type, bool isFinal = false, params Type[] with)
	{
		stageBtn b = Child<stageBtn>(parent, name, s => { s.stageHexValue = (GlobatData.HexValue)hexValue; s.stageType = type; s.isFinalStage = isFinal; },
			with.Concat(new[] { typeof(UIButton), typeof(TweenScale) }).ToArray());
		Child<UISprite>(b, "Sprite_Selected", null, typeof(TweenAlpha));
		Child<UILabel>(Child<UILabel>(b, "Label_StageName", null, typeof(TweenColor)), "Label_MapSardName", null, typeof(TweenColor));
		return b;
	}

	/// A rune button of the forge and the mountain heart, with the name label and the texture that
	/// the button finds by name.
	static GameObject SkillBtn<T>(string name) where T : Component
	{
		T b = Child<T>(root, name);
		Child<UILabel>(b, "Label_SkillName"); Child<UITexture>(b, "btnTexture");
		return b.gameObject;
	}

	/// A panel that the scene holds faded out until the code plays its fade-in.
	static void FadedOut(TweenAlpha t)
	{
		t.from = 0f; t.to = 1f; t.enabled = false; t.value = 0f;
	}

	static void CombatResult()
	{
		sceneCtl_combatResult c = Find<sceneCtl_combatResult>();
		Child<combatResult_SkipCount>(root, "skipCountLayer");
		Child<tapToContinue>(root, "tapLayer").gameObject.SetActive(false);
		c.godGiftLootPanel = Child<TweenAlpha>(root, "Panel_GodGiftLoot", FadedOut, typeof(UIPanel));
		c.godGiftIcon = Enumerable.Range(1, 3).Select(i => { UISprite s = Child<UISprite>(c.godGiftLootPanel, "godGiftIcon" + i);
			Child<UISubLabel>(s, "Label_RuneName", null, typeof(UILabel)); s.gameObject.SetActive(false); return s.transform; }).ToArray();
		c.mapShardPanel = Child<TweenAlpha>(root, "Panel_MapShard", FadedOut, typeof(UIPanel));
		c.runeLootPanel = Child<TweenAlpha>(root, "Panel_RuneLoot", FadedOut, typeof(UIPanel));
		c.resultSymbol = Child<UITexture>(root, "resultSymbol");
		c.runeIcon = Child<UITexture>(c.runeLootPanel, "runeIcon", null, typeof(TweenAlpha));
		FadedOut(c.runeIcon.GetComponent<TweenAlpha>());
		// The end of the rune panel's fade-in and of each rune icon's hand the rune loot on.
		c.runeLootPanel.onFinished.Add(new EventDelegate(c, "runeGetAnimateFinish"));
		c.runeIcon.GetComponent<TweenAlpha>().onFinished.Add(new EventDelegate(c, "clearRuneLootPause"));
		c.panel_rateGame = Child<TweenAlpha>(root, "panel_rateGame", null, typeof(UIPanel)).gameObject;
		c.label_rateMessage = Child<UILabel>(c.panel_rateGame.transform, "label_rateMessage");
		foreach (string m in new[] { "goRate", "nextTime", "neverAsk" })
			Child<UIButton>(c.panel_rateGame.transform, "btn_" + m, b => b.onClick.Add(new EventDelegate(c, m)));
		c.panel_rateGame.SetActive(false);
		c.adBtnContainer = Child<UIWidget>(root, "adBtnContainer").gameObject;
		Child<UIButton>(c.adBtnContainer.transform, "btn_removeAD", b => b.onClick.Add(new EventDelegate(c, "removeAD")));
		c.adBtnContainer.SetActive(false);
	}

	static Action Obj<T>(string name, Action<T> set, params Type[] with) where T : Component
	{
		return () =>
		{
			GameObject g = new GameObject(name, with);
			g.transform.SetParent(root, false);
			T c = g.AddComponent<T>();
			set?.Invoke(c);
		};
	}
}
