// The scene table: what Unity would read from each scene file, reduced to the scene's controller and
// the objects that carry the scene's own button scripts, with the few serialized values they need.
// Every other field the scene would fill gets a placeholder from the engine stand-in.
using System;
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
		Scene("StageSelect", Ctl<sceneCtl_dungeonSelect>());
		Scene("Adventure", Ctl<sceneCtl_dungeonExplore>("sceneCtl_dungeonExploreCamera"));
		Scene("CombatScreen", Ctl<sceneCtl_combat>());
		Scene("CombatResult", Ctl<sceneCtl_combatResult>());
		Scene("CharacterSummary", Ctl<sceneCtl_characterSum>());
		Scene("SettingScreen", Ctl<sceneCtl_Setting>());
		Scene("StoreList", Ctl<sceneCtl_StoreList>());
		Scene("SubScene_IAP", Ctl<sceneCtl_IAP>("sceneCtl_IAP"));
		Scene("SubScene_BuyMap", Ctl<sceneCtl_BuyMap>());
		Scene("SubScene_Bar", Ctl<sceneCtl_Bar>());
		Scene("SubScene_RuneStore", Ctl<sceneCtl_RuneShop>());
		Scene("SubScene_Arena", Ctl<sceneCtl_Arena>());
		Scene("SubScene_LanguageSetting");
		Scene("Scene_LadderArena", Ctl<sceneCtl_LadderPreview>());
		Scene("SubScene_ArenaRank", Ctl<sceneCtl_Rank>());
		Scene("SubScene_RuneTemple", Ctl<sceneCtl_runeTemple>());
		Scene("Scene_RuneEnhanceForge", Ctl<sceneCtl_runeForge>());
		Scene("Scene_GoldAbility", Ctl<sceneCtl_goldAbility>());
		Scene("SubScene_UserManual");
		Scene("SubScene_Skin", Ctl<sceneCtl_Skin>());
		Scene("Scene_CloudSave", Ctl<sceneCtl_cloudSave>());
		Scene("scene_RealityPool", Ctl<sceneCtl_realityPool>());
		Scene("Scene_MountainHeart", Ctl<sceneCtl_mountainHeart>());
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
