/*
 * Routes a dungeon-exploration event ID to the handler that applies its outcome. The handlers then
 * change the run state shared through GlobatData.gv() (gold, shards, EXP, runes, maps, event
 * lists), the player's HP bar, or the current scene. eventHandlerIndex is the entry point: two ID
 * ranges go straight to event_FreeBuffer, the monster-select range goes to event_MonsterSelect,
 * and every other ID is matched case by case in a switch. Many paid NPC outcomes run only while
 * mPayResource is true. Several handlers read lastEvent instead of the data looked up from the ID,
 * so lastEvent must hold the event being resolved. Combat handlers close the event display, set
 * the enemy and its flags, and finish with enterCombat.
 */
using UnityEngine;
using EventID = EventList.EventID;
using EventData = EventList.EventData;
using System;

public partial class sceneCtl_dungeonExplore : MonoBehaviour
{
    //事件開關判斷
    private void eventHandlerIndex(EventID eventID)
    {

        //屬於特色地城事件
        if ((int)eventID >= (int)EventID.EVENT_LURE_BEGIN &&
            (int)eventID < (int)EventID.EVENT_CAVE_BIND_BEGIN)
        {
            // IDs from EVENT_LURE_BEGIN up to, but not including, EVENT_CAVE_BIND_BEGIN skip the
            // switch and are applied as buffers from the ID's own event data.
            event_FreeBuffer(EventList.getEventData(eventID));
            return;
        }

        //屬於特色地城事件
        else if ((int)eventID > (int)EventID.EVENT_CAVE_BIND_BEGIN &&
            (int)eventID < (int)EventID.EVENT_SHIP_CROSSBOW_BEGIN)
        {
            // The lower bound here is strict, so EVENT_CAVE_BIND_BEGIN itself is outside this
            // range and falls through to the switch, where it ends in the default log unless a
            // case lists it.
            event_FreeBuffer(EventList.getEventData(eventID));
            return;
        }

        //怪物群事件或機率出怪
        else if (((int)eventID >= (int)EventID.EVENT_MON_SELECT_001 &&
            (int)eventID < (int)EventID.EVENT_MON_SELECT_END) ||
            eventID == EventID.EVENT_ENEMY_GROUP)
        {
            // Monster-select IDs and the enemy group are resolved from lastEvent rather than from
            // the ID, so the caller must have lastEvent set to this same event; the return keeps
            // the switch below from also running.
            event_MonsterSelect(lastEvent);
            return;
        }

        // Each case applies one outcome; an ID with no case reaches the default branch, which only
        // logs and changes no state.
        switch (eventID)
        {
            //回復常駐事件
            case EventID.EVENT_HP_RECOVERY_01:
                // event_HPRecovery reads the heal amount from Parameter02 of the looked-up event
                // data.
                event_HPRecovery(EventList.getEventData(eventID));
                break;



            //一般事件
            case EventID.EVENT_GOD_WHITE:
                // event_EnemyAppearLow turns one entry of value 1 in gEventTypeList into 2 and
                // plays the white-god effect.
                event_EnemyAppearLow(EventList.getEventData(eventID));
                break;

            case EventID.EVENT_GOD_YELLOW:
                event_doubleLootGold(EventList.getEventData(eventID));
                break;

            case EventID.EVENT_ENEMY_ADD:
                // Does the reverse of the white god: one entry of value 2 becomes 1.
                event_EnemyAppearAdd(EventList.getEventData(eventID));
                break;

            case EventID.EVENT_LOOT_HALF:

                // Halves the gold carried at the moment the event resolves, so 300 becomes 150.
                GlobatData.gv().adventure_Gold = GlobatData.gv().adventure_Gold / 2;
                break;



            //BUFFER事件
            case EventID.EVENT_FREE_BUFFER_01:

            case EventID.EVENT_FREE_BUFFER_LIZARD:
            case EventID.EVENT_FREE_BUFFER_GOLEM:

            //羊呢?好想睡
            case EventID.EVENT_FREE_CURSE_01:
            //尖耳症
            case EventID.EVENT_FREE_CURSE_02:

            //沙塵暴
            case EventID.EVENT_SAND_TRAP:
            //急速冷凍
            case EventID.EVENT_FORZEN_TRAP:
            case EventID.EVENT_MEMORY_SEEKER_FIXED_DEBUF:
            case EventID.EVENT_WEIRD_GREED_SHRINE:
                // All of these IDs share one path, in which the buffer or curse is taken from the
                // event data looked up by ID.
                event_FreeBuffer(EventList.getEventData(eventID));
                break;



            //扣掉HP事件
            case EventID.EVENT_HP_TRAP:
            case EventID.EVENT_BLADE_TRAP:
                // The damage amount comes from lastEvent.Parameter01, not from a fresh lookup by
                // ID.
                event_HPDamage(lastEvent);
                break;



            //額外戰鬥事件
            case EventID.EVENT_COCOON_01:
            case EventID.EVENT_COCOON_02:
            case EventID.EVENT_COCOON_03:
            case EventID.EVENT_COCOON_04:
                // All four cocoon IDs pass lastEvent to event_CocoonResult, so any difference
                // between them must come from lastEvent's data.
                event_CocoonResult(lastEvent);
                break;



            //NPC 服務事件
            case EventID.EVENT_NPC_SELLER_001:
            // These three sellers share one outcome: a heal sized by Parameter02, applied only
            // while mPayResource is true, so an unpaid visit does nothing here.
            case EventID.EVENT_NPC_SELLER_002:
            case EventID.EVENT_ET_NPC_SELLER_001:

                //提供服務並收費
                if (mPayResource)
                {
                    //治療
                    event_HPRecovery(EventList.getEventData(eventID));
                }
                break;

            // When paid, adds one to adventure_SaveSymbol, so repeated purchases stack by one
            // each.
            case EventID.EVENT_ET_NPC_SELLER_002:

                //提供服務並收費
                if (mPayResource)
                {
                    //無限之塔賣符號
                    GlobatData.gv().adventure_SaveSymbol += 1;
                }
                break;

            // When paid, this seller's outcome is only a call to goToCombatResultScreen.
            case EventID.EVENT_ET_NPC_SELLER_003:

                //提供服務並收費
                if (mPayResource)
                {
                    //購買結束
                    GlobatData.goToCombatResultScreen();
                }
                break;

            case EventID.EVENT_FINAL_CAVE_ENTER:

                // Both final-cave guide bits are set and the progress is reset to 0 before the
                // transition call is made.
                GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FIRST_ENTER_FINAL_CAVE);
                GlobatData.SetGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FINAL_CAVE);

                //將臨時地城階段設為 0
                GlobatData.setFinalCaveProgress(0);

                GlobatData.goToCombatResultScreen();
                break;

            case EventID.EVENT_END_LETTER:

                // Records the defeat bit, clears the final-cave bit set on entry, and sets
                // isFirstDefeatAjorah, all before the transition call.
                GlobatData.SetGameGuide12Bit(GlobatData.GameGuideList.BIT_12_DEFEAT_AJORAH);
                GlobatData.ClrGameGuide11Bit(GlobatData.GameGuideList.BIT_11_FINAL_CAVE);

                GlobatData.gv().isFirstDefeatAjorah = true;

                GlobatData.goToCombatResultScreen();

                break;

            // When paid, event_Transfer starts the mage transfer, which also empties the event
            // type and percent lists.
            case EventID.EVENT_NPC_SELLER_003:

                //提供服務並收費
                if (mPayResource)
                {
                    //法師轉移事件
                    event_Transfer(EventList.getEventData(eventID));
                }
                break;

            case EventID.EVENT_NPC_SELLER_004:

                //提供服務並收費
                if (mPayResource)
                {
                    // This paid seller reuses the free-buffer handler with the ID's event data.
                    event_FreeBuffer(EventList.getEventData(eventID));
                }
                break;

            case EventID.EVENT_NPC_SELLER_005:
            case EventID.EVENT_NPC_SELLER_006:
            case EventID.EVENT_NPC_SELLER_007:

                //提供服務並收費
                if (mPayResource)
                {
                    // When paid, Parameter02 is added to combatLootEXP.
                    event_GiveEXP(EventList.getEventData(eventID));
                }
                break;

            case EventID.EVENT_NPC_SELLER_008:
            case EventID.EVENT_NPC_SELLER_009:
            case EventID.EVENT_NPC_SELLER_010:

                //提供服務並收費
                if (mPayResource)
                {
                    // When paid, starts a fight with the monster named in lastEvent.Parameter02;
                    // event_HunterCombat also resets mPayResource.
                    event_HunterCombat();
                }
                break;

            //NPC Altar 事件
            case EventID.EVENT_ALTARC_GREEN:
            case EventID.EVENT_ALTARC_WHITE:
            case EventID.EVENT_ALTARC_RED:
            case EventID.EVENT_ALTARC_BLUE:
            case EventID.EVENT_ALTARC_YELLOW:
            case EventID.EVENT_ALTARC_PURPLE:
            case EventID.EVENT_ALTAR_GREEN:
            case EventID.EVENT_ALTAR_WHITE:
            case EventID.EVENT_ALTAR_RED:
            case EventID.EVENT_ALTAR_BLUE:
            case EventID.EVENT_ALTAR_YELLOW:
            case EventID.EVENT_ALTAR_PRUPLE:

                //提供服務並收費
                if (mPayResource)
                {
                    // All twelve altar IDs take this same paid buffer path, with the buffer taken
                    // from each ID's own event data.
                    event_FreeBuffer(EventList.getEventData(eventID));
                }
                break;

            //NPC 給資源事件
            case EventID.EVENT_FEW_RESOURCE_COIN:
                // Each resource colour has its own case, but every one calls event_FewResource
                // with lastEvent, so the outcome depends only on lastEvent's data.
                event_FewResource(lastEvent);       
                break; 

            case EventID.EVENT_FEW_RESOURCE_RED:
                event_FewResource(lastEvent);
                break; 

            case EventID.EVENT_FEW_RESOURCE_GREEN:
                event_FewResource(lastEvent);
                break; 

            case EventID.EVENT_FEW_RESOURCE_BLUE:
                event_FewResource(lastEvent);
                break; 

            case EventID.EVENT_FEW_RESOURCE_PURPLE:
                event_FewResource(lastEvent);
                break;

            case EventID.EVENT_FEW_RESOURCE_WHITE:
                event_FewResource(lastEvent);
                break;

            case EventID.EVENT_FEW_RESOURCE_YELLOW:
                event_FewResource(lastEvent);
                break;

            //占卜師的結局事件
            case EventID.EVENT_DIVINER_COIN:
            case EventID.EVENT_DIVINER_SHARD:

                //先把位置變回null
                GlobatData.gv().gDivinerLocation = DungeonList.dungeonID.DUNGEON_ID_NONE;

                // gDivinerLocation is reset to DUNGEON_ID_NONE before the resource is granted.
                event_FewResource(lastEvent);
                break;

            //獲得第一階符文事件
            case EventID.EVENT_RUNE_HUNDRED_FIST:
                // Each first-tier rune case restores the exploration BGM and appends its rune to
                // adventure_Rune. These cases make no check for an existing copy, unlike the
                // memory seeker case below.
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST);
                break;

            case EventID.EVENT_RUNE_GAMBLER_STRIKE:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE);
                break;

            //時空轉移
            case EventID.EVENT_RUNE_TIME_JUMP:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_TIME_JUMP);
                break;

            //奔跑
            case EventID.EVENT_RUNE_RUN:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_RUN);
                break;

            //迴力鏢
            case EventID.EVENT_RUNE_BOOMERANG:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_BOOMERANG);
                break;

            //水晶爆炸
            case EventID.EVENT_RUNE_CRYSTAL_BLAST:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_CRYSTAL_BLAST);
                break;

            //符文斬
            case EventID.EVENT_RUNE_RUNE_SLASH:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH);
                break;

            //警戒之眼
            case EventID.EVENT_RUNE_ALERT_EYE:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_EYE_OF_ALERT);
                break;

            //生命寶珠
            case EventID.EVENT_RUNE_LIFE_ORB:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                //得到第一階符文
                GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB);
                break;

            //記憶追蹤者
            case EventID.EVENT_MEMORY_SEEKER_PID54_END:

                // The rune is added only when checkHaveRuneGem reports it missing, so repeating
                // this ending does not grant a second copy; goToCombatResultScreen is called
                // either way.
                if (!GlobatData.checkHaveRuneGem(Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER))
                {
                    audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                    //得到第一階符文
                    GlobatData.gv().adventure_Rune.Add(Rune.RuneGameList.RUNE_COMPOSE_MEMORY_SEEKER);
                }

                GlobatData.goToCombatResultScreen();

                break;

            //古代墓地事件
            case EventID.EVENT_OLD_TOMB:
                // A choice result of 2 keeps the player exploring; any other value plays the
                // adventure sound and calls goToCombatResultScreen.
                if (gAncientTombChooseResult != 2)
                {
                    audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
                    GlobatData.goToCombatResultScreen();
                }
                break;

            case EventID.EVENT_VOODOO_GOBLIN:
                // enterCombat is called with (true, false) here, whereas the other fights in this
                // file pass (false, false).
                enterCombat(true, false);
                break;

            //迷宮老鼠狩獵
            case EventID.EVENT_RAT_TROLL:
                // Builds the rat hunt panel under the NGUI root from a Resources prefab and keeps
                // its component in ratPanel. EVENT_TROLL_TRADE reads the score from ratPanel
                // later, so this case has to run before it.
                GameObject mainRoot = GameObject.Find("UI Root");
                const string pathA = "Screen_DungeonExplore/effect/Panel_RatHunt";
                GameObject prefabA = Resources.Load(pathA) as GameObject;
                GameObject ratPanelObject = NGUITools.AddChild(mainRoot, prefabA) as GameObject;
                ratPanel = ratPanelObject.GetComponent<dungeonExplore_ratHuntPanel>();

                //隱藏button
                btn_exit.transform.parent.gameObject.SetActive(false);
                btn_character.transform.parent.gameObject.SetActive(false);
                potionBtn01.gameObject.SetActive(false);
                potionBtn02.gameObject.SetActive(false);

                break;

            case EventID.EVENT_TROLL_TRADE:
                // Only a trade value of 1 pays out; any other value leaves the player exploring.
                if (isTrollRatTrade == 1)
                {
                    audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
                    //根據分數取得獎勵
                    GlobatData.gv().combatLootEXP = 80;
                    // Gold is the score times the trade cost, and EXP is fixed at 80. For example,
                    // a score of 12 at a cost of 5 gives 60 gold.
                    GlobatData.gv().combatLootGold = (uint)(ratPanel.rat_score * ratPanel.rat_trade_cost);
                    audio_manager.stopBGM();
                    // The BGM is stopped and isBossFight is set before the change to the combat
                    // result scene is requested.
                    GlobatData.gv().isBossFight = true;
                    String nextSceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_CombatResult);
                    GlobatData.setLevelTranslation(0.0f, 0.5f, 0.5f, nextSceneName);
                }

                break;

            case EventID.EVENT_MIDNIGHT_TROLL_TEST:
                // Uses the same gate as the trade: only a value of 1 calls goToCombatResultScreen.
                if (isTrollRatTrade == 1)
                {
                    GlobatData.goToCombatResultScreen();
                }
                break;

            case EventID.EVENT_USKILL_EXCITED:
            case EventID.EVENT_USKILL_REBUKED:
            case EventID.EVENT_USKILL_SUFFERING:
            case EventID.EVENT_USKILL_Violent:
            case EventID.EVENT_USKILL_Unrestrained:
            case EventID.EVENT_USKILL_Peace:
            case EventID.EVENT_USKILL_Courageous:
            case EventID.EVENT_USKILL_Conflict:
            case EventID.EVENT_ORC_SHAMAN_TEST_COMBAT:
            case EventID.EVENT_LIZARD_SHAMAN_ELEMENT:
            case EventID.EVENT_CHALLENGE_COMBAT:
            case EventID.EVENT_CHALLENGE_COMBAT_END:
            case EventID.EVENT_SECLUDE_BAR:

            case EventID.EVENT_WEAPONRY_RESULT:

            //隨機古代祭壇結果
            case EventID.EVENT_ALTAR_ANCIENT_CRITICAL:
            case EventID.EVENT_ALTAR_ANCIENT_BLOCK:
            case EventID.EVENT_ALTAR_ANCIENT_DODGE:
            case EventID.EVENT_ALTAR_ANCIENT_HITRATE:
            case EventID.EVENT_ALTAR_ANCIENT_LEFE:
            //遠征隱藏寶庫
            case EventID.EVENT_HIDDEN_TREASURE:

                // In this handler, every one of these cases only calls goToCombatResultScreen.
                GlobatData.goToCombatResultScreen();
                break;

            //古怪食譜事件
            case EventID.EVENT_D10H2_HIDDEN_PASSAGE_FIRST:
            case EventID.EVENT_D10H2_HIDDEN_PASSAGE_SECOND:
                // A cookbook reward type of 0 keeps the player exploring; any other value calls
                // goToCombatResultScreen.
                if (gCookbookRewardType != 0)
                    GlobatData.goToCombatResultScreen();
                break;

            //敗戰指揮官事件
            case EventID.EVENT_MON_EMPIRE_SOLDIER:
            case EventID.EVENT_MON_ORC_BANDIT:
            case EventID.EVENT_MON_GOBLIN_MARAUDER:
            case EventID.EVENT_MON_WICKED_GNOLL:
            case EventID.EVENT_MON_LIZARDMAN_THUG:
                // Only select_GoblinMarauder == 2 starts the commander fight; other values do
                // nothing here.
                if (select_GoblinMarauder == 2)
                    enterGoblinMarauderCombat();
                break;

            //隨機怪物事件
            case EventID.EVENT_UNKNOWN_ENEMY:
            case EventID.EVENT_ORC_SHAMAN_DEMON_START:

                // mUnknownEnemyAppear gates the fight, and event_unknown_enemy clears it, so a
                // second arrival here is ignored until something sets the flag again.
                if (mUnknownEnemyAppear)
                {
                    event_unknown_enemy(lastEvent);
                }
                break;

            case EventID.EVENT_ROGUE_PRIEST:
                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                // Sets GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK after restoring the exploration BGM.
                GlobatData.SetGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_GOD_GIFT_SHOP_UNLOCK);
                break;

            //妖魔飲水 兩包贈品
            case EventID.EVENT_GOBLIN_GIFT:
                // Both gift values are appended to adventure_GogGift, and isGiveGodGift is set.
                GlobatData.gv().adventure_GogGift.Add(gGoblinGift01);
                GlobatData.gv().adventure_GogGift.Add(gGoblinGift02);
                GlobatData.gv().isGiveGodGift = true;
                break;
            case EventID.EVENT_ET_GHOST_JELLYFISH:
                enterGhostJellyFishCombat();
                break;
            case EventID.EVENT_FINAL_CAVE_AJORAH:
                enterFinalCaveAjorahCombat();
                break;

            case EventID.EVENT_ET_SEEGUL_EMPEROR:
                // Reuses select_GoblinMarauder as its choice field, so that field must hold this
                // event's choice when the case runs.
                if (select_GoblinMarauder == 2)
                    enterSeegulEmperorCombat();
                break;

            //一般事件 拿到地圖
            case EventID.EVENT_ADVENTURE_MAP_001:

                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                DungeonList.purchaseDungeonID getMapDungeonID;
                // Parameter03 must name a purchaseDungeonID member or hold its number. Otherwise
                // Enum.Parse throws before any map is given.
                getMapDungeonID = (DungeonList.purchaseDungeonID)Enum.Parse(typeof(DungeonList.purchaseDungeonID), lastEvent.Parameter03);
                GlobatData.givePurchaseMap(getMapDungeonID);

                break;

            //一般事件 拿到地圖
            case EventID.EVENT_ADVENTURE_MAP_002:

                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                DungeonList.purchaseDungeonID getMapDungeonID2;
                getMapDungeonID2 = (DungeonList.purchaseDungeonID)Enum.Parse(typeof(DungeonList.purchaseDungeonID), lastEvent.Parameter03);
                GlobatData.givePurchaseMap(getMapDungeonID2);

                // Grants the same map as MAP_001 and also sets the memory seeker map guide bit.
                GlobatData.SetGameGuide06Bit(GlobatData.GameGuideList.BIT_06_MEMORY_SEEKER_MAP);

                break;

            case EventID.EVENT_ADVENTURE_MAP_RANDOM:
                audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
                GlobatData.goToCombatResultScreen();
                break;

            //記憶追蹤者掉地圖
            case EventID.EVENT_MEMORY_SEEKER_PID53_END:

                audio_manager.playBGM(audio_manager.BGMList.BGM_DUNGEON_EXPLORE);

                DungeonList.purchaseDungeonID getMapDungeonID3;
                getMapDungeonID3 = (DungeonList.purchaseDungeonID)Enum.Parse(typeof(DungeonList.purchaseDungeonID), lastEvent.Parameter03);
                // Grants the map named in Parameter03 first and then calls goToCombatResultScreen.
                GlobatData.givePurchaseMap(getMapDungeonID3);

                GlobatData.goToCombatResultScreen();
                break;

            case EventID.EVENT_RAVEN_MSG:
                GlobatData.SetGameGuide05Bit(GlobatData.GameGuideList.BIT_05_RAVEN_DIE_TRIGGER);
                break;
 

            //隨機選項事件
            case EventID.EVENT_RANDOM_SELECT_001:
            case EventID.EVENT_RANDOM_SELECT_002:
                // randomResultEventHandle resolves both random select IDs; event_unknown_enemy
                // also checks these IDs to use gRandomResultEventMonsterID.
                randomResultEventHandle();
                break;

            //符文事件
            case EventID.EVENT_RUNE_CIRCLE_01_MAIN:
            case EventID.EVENT_RUNE_CIRCLE_02_MAIN:
            case EventID.EVENT_RUNE_CIRCLE_03_MAIN:

            case EventID.EVENT_RUNE_CIRCLE_01_FINAL_CAVE:
            case EventID.EVENT_RUNE_CIRCLE_02_FINAL_CAVE:
            case EventID.EVENT_RUNE_CIRCLE_03_FINAL_CAVE:
                // The main and final-cave rune circles at all three levels open the same talk
                // panel.
                addRuneCircleTalkPanel();
                break;

            //無限之塔進入節點
            case EventID.EVENT_ENT_START:
            case EventID.EVENT_REAPER_START:
                // The Ent and Reaper start events share one handler.
                entStartEventHandle();
                break;

            //無限之塔第一次改變
            case EventID.EVENT_ENT_FIRST_CHANGE:
            case EventID.EVENT_REAPER_FIRST_CHANGE:
                // The first change of both the Ent and the Reaper uses the same transform handler.
                entTransformEventHandle();
                break;

            //無限之塔第二次改變
            case EventID.EVENT_ENT_CHANGE_TARGET:
            case EventID.EVENT_REAPER_CHANGE_TARGET:
                // Option 3 skips the second transform; any other last-pressed option runs it.
                if(entEventLastPressEventOptionBtn != 3) //判斷非帶走
                    entTransformEventHandle();
                break;
            case EventID.EVENT_FINAL_CAVE_BOSS_FIGHT:
                enterFinalCaveBossCombat();
                break;

            default:

                // Unhandled IDs only log.
                Debug.Log("No event ID:" + eventID);
                break;
        }
    }

    //未知的敵人事件
    private void event_unknown_enemy(EventData eventData)
    {
        //此事件只會出現一次
        mUnknownEnemyAppear = false;

        // The stage's default monster is the fallback, and the two checks below override it by
        // lastEvent's ID.
        Monster.MonsterList monsterType = Monster.getMonsterByStage(currentDungeon.ID);

        // Checks lastEvent, not eventData; the orc shaman start also sets isOrcShamanCombat.
        if (lastEvent.eventID == EventID.EVENT_ORC_SHAMAN_DEMON_START)
        {
            monsterType = Monster.MonsterList.MON164_ORC_SHAMAN;
            GlobatData.gv().isOrcShamanCombat = true;
        }

        if (lastEvent.eventID == EventID.EVENT_RANDOM_SELECT_001 || lastEvent.eventID == EventID.EVENT_RANDOM_SELECT_002)
        {
            monsterType = gRandomResultEventMonsterID;
        }

        closeEventDisplay();
        fadeOutEventDialogWindow();
        // The enemy is marked rare and built with getMonsterByID(..., true). When returning from
        // the endless tower, setEndlessCombatEnemy runs after the enemy is stored and before
        // enterCombat.
        GlobatData.gv().isRareMonsterCombat = true;
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterType,true);
        if (GlobatData.gv().isReturnFromEndlessTower)
        {
            setEndlessCombatEnemy();
        }
        enterCombat(false, false);
    }


    /// <summary>
    /// Resolves a monster-select choice held in gMonsterSelectResult: 1 takes the reward path, 2
    /// takes the fight path, and other values do nothing. The blood altar and the ancient seal turn
    /// any non-zero choice into 1, so neither reaches the fight branch. On the reward path,
    /// resultType picks the currency: 0 adds Parameter01 to gold, 1 adds it to shards, and -1 adds
    /// nothing. For example, Parameter01 "150" on EVENT_MON_SELECT_001 adds 150 gold. Tower events
    /// then apply their follow-up.
    /// </summary>
    private void event_MonsterSelect(EventData eventData)
    {
        //無限之塔26F 強制戰鬥
        if(eventData.eventID == EventID.EVENT_ET_SELECT_003_BLOODALTAR && gMonsterSelectResult != 0)
        {
            gMonsterSelectResult = 1;
        }

        //遠征寶庫終點 強制戰鬥
        if (eventData.eventID == EventID.EVENT_ANCIENT_SEAL && gMonsterSelectResult != 0)
        {
            gMonsterSelectResult = 1;
        }

        if (gMonsterSelectResult == 1)
        {
            //結果類型 0:資源 1:素材
            int resultType = 0;

            if (eventData.eventID == EventID.EVENT_MON_SELECT_BOSS01 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS02 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS03 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS04 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS05 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS06 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS07 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS08 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS09 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS10 ||
                eventData.eventID == EventID.EVENT_ET_SELECT_001_SECRET_DOOR ||
                eventData.eventID == EventID.EVENT_ET_SELECT_002_CAULDRON ||
                eventData.eventID == EventID.EVENT_ET_SELECT_004_CAULDRON2 ||
                eventData.eventID == EventID.EVENT_ANCIENT_SEAL)
            {
                // -1 has no case in the switch below, so these events grant neither gold nor
                // shards here.
                resultType = -1;
            }
            else if (eventData.eventID == EventID.EVENT_MON_SELECT_003 ||
                     eventData.eventID == EventID.EVENT_MON_SELECT_005 ||
                     eventData.eventID == EventID.EVENT_MON_SELECT_007 ||
                     eventData.eventID == EventID.EVENT_MON_SELECT_009)
            {
                resultType = 1;
            }

            uint getResult = 0;

            switch (resultType)
            {
                //資源
                case 0:
                    audio_manager.playUISoundClip(audio_manager.SoundList.UI_btn_buy_rune);
                    // uint.Parse throws on a negative or non-numeric Parameter01 before any gold
                    // is added.
                    getResult = uint.Parse(eventData.Parameter01);
                    GlobatData.gv().adventure_Gold += getResult;
                    Debug.Log("resource = " + getResult);
                    break;

                //符文
                case 1:
                    audio_manager.playUISoundClip(audio_manager.SoundList.UI_buy_shard);
                    getResult = uint.Parse(eventData.Parameter01);
                    GlobatData.gv().adventure_Shard += getResult;
                    Debug.Log("resource = " + getResult);
                    break;
            }

            //神秘事件後續資料
            if (eventData.eventID == EventID.EVENT_ET_SELECT_001_SECRET_DOOR)
            {
                // The secret door looks up its data again by ID instead of using eventData, then
                // pauses and requests the adventure scene.
                event_SecretDoor(EventList.getEventData(eventData.eventID));
            }
            else if (eventData.eventID == EventID.EVENT_ET_SELECT_002_CAULDRON)
            {
                event_HPRecovery(eventData);
            }
            else if (eventData.eventID == EventID.EVENT_ET_SELECT_003_BLOODALTAR)
            {
                event_HPDamage(eventData);
            }
            else if(eventData.eventID == EventID.EVENT_ET_SELECT_004_CAULDRON2)
            {
                event_FreeBuffer(eventData);
            }
        }
        else if(gMonsterSelectResult == 2)
        {
            // The enemy group sets no combatEnemy here; it shows monsterGroupImgContainer and then
            // enters combat.
            if(eventData.eventID == EventID.EVENT_ENEMY_GROUP)
            {
                lastEvent = null;
                closeEventDisplay();
                fadeOutEventDialogWindow();
                monsterGroupImgContainer.SetActive(true);
                enterCombat(false, false);
            }
            else if(eventData.eventID == EventID.EVENT_ET_SELECT_002_CAULDRON)
            {
                // On the fight choice, the first cauldron deals damage instead of healing.
                event_HPDamage(eventData);
            }
            else if(eventData.eventID == EventID.EVENT_ET_SELECT_004_CAULDRON2)
            {
                event_FreeBuffer(eventData);
                return;
            }
            else
            {
                // Parameter03 is parsed before anything else, so it must name a MonsterList member
                // even for the secret door, whose enemy comes from the endless tower instead.
                Monster.MonsterList monsterType = (Monster.MonsterList)Enum.Parse(typeof(Monster.MonsterList), eventData.Parameter03);
                // lastEvent is cleared only after its data was read; the local eventData still
                // holds the reference for the checks below.
                lastEvent = null;
                closeEventDisplay();
                fadeOutEventDialogWindow();

                if (eventData.eventID == EventID.EVENT_MON_SELECT_BOSS01 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS02 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS03 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS04 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS05 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS06 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS07 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS08 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS09 ||
                eventData.eventID == EventID.EVENT_MON_SELECT_BOSS10)
                {
                    // Boss selections set isRareBossCombat, and every other selection on this path
                    // sets isRareMonsterCombat.
                    GlobatData.gv().isRareBossCombat = true;
                }
                else
                {
                    GlobatData.gv().isRareMonsterCombat = true;
                }

                if (eventData.eventID == EventID.EVENT_ET_SELECT_001_SECRET_DOOR)
                {
                    // The secret door fight uses the stage-020 tower monster for the current stage
                    // and floor numbers, then passes the stored enemy to enhanceEndlessMonster.
                    GlobatData.gv().combatEnemy = EndlessTower.getEndlessMonster(DungeonList.EndlessTowerDungeonID.ENDLESS_TOWER_STAGE_020, gCurrentETStageNumber, gCurrentETFloorNumber);
                    Monster.enhanceEndlessMonster(GlobatData.gv().combatEnemy);
                }
                else
                {
                    GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterType, true);
                }

                enterCombat(false, false);
            }
        }
    }

    /// <summary>
    /// Heals by Parameter02 parsed as an int; a non-numeric value throws before any HP change.
    /// </summary>
    private void event_HPRecovery(EventData eventData)
    {
        //輕度治療
        int healValue = int.Parse(eventData.Parameter02);
        healPlayer(healValue);
    }

    /// <summary>
    /// Applies the HP change first, then plays a heal particle parented to the HP bar and the heal
    /// rune sound.
    /// </summary>
    public void healPlayer(int healValue)
    {
        setPlayerHPChange(healValue);
        //Animation & particle en effect
        GameObject prefabA = (GameObject)Resources.Load("Particle/Particle_Heal01");

        GameObject instanceA = NGUITools.AddChild(playerHPBar.gameObject, prefabA);
        // Copies the prefab's own local position onto the instance, so the effect sits at the
        // prefab's offset inside the HP bar.
        instanceA.transform.localPosition = new Vector3(prefabA.transform.localPosition.x, prefabA.transform.localPosition.y, prefabA.transform.localPosition.z);

        ParticleSystem ptc = instanceA.GetComponent<ParticleSystem>();
        ptc.Play();
        // The instance is destroyed after the particle system's duration.
        Destroy(instanceA, ptc.duration);

        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.heal_heal1);
    }

    private void event_HunterCombat()
    {
        // Clears mPayResource, so the next paid outcome needs a new payment. The monster name
        // comes from Parameter02 here, unlike Parameter03 in monster select.
        mPayResource = false;
        Monster.MonsterList monsterType = (Monster.MonsterList)Enum.Parse(typeof(Monster.MonsterList), lastEvent.Parameter02);
        closeEventDisplay();
        fadeOutEventDialogWindow();
        GlobatData.gv().isRareMonsterCombat = true;
        GlobatData.gv().combatEnemy = Monster.getMonsterByID(monsterType, true);
        enterCombat(false, false);
    }

    private void event_GiveEXP(EventData eventData)
    {
        // EXP is added to the combat loot total, so repeated grants stack; for example, two grants
        // of 40 add 80.
        GlobatData.gv().combatLootEXP += uint.Parse(eventData.Parameter02);
        audio_manager.playUISoundClip(audio_manager.SoundList.effect_arena_rank_up);
    }

    //法師轉移
    private void event_Transfer(EventData eventData)
    {
        // Sets the transfer flag and an explore speed of 120 before the HP change. Parameter02 is
        // applied as a signed value, so a negative value costs HP.
        gMageTransferStart = true;
        setupExploreSpeed(120f, false);

        setPlayerHPChange(int.Parse(eventData.Parameter02));

        //effect
        GameObject prefabA = (GameObject)Resources.Load("Screen_Combat/runeEffect/Panel_flare");
        // The flare effect is kept in gMageTransferEffect and is not scheduled for destruction
        // here, so removing it is left to other code.
        gMageTransferEffect = NGUITools.AddChild(pathProgress.gameObject, prefabA);
        //喪失事件出現機率
        GlobatData.gv().gEventPercentList.Clear();
        GlobatData.gv().gEventTypeList.Clear();
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.buffer_abilityUp);
    }

    private void event_SecretDoor(EventData eventData)
    {
        //遊戲暫停
        setPause();
        // Pauses first, then sets explorePercent to 90 and empties both event lists before
        // requesting the adventure scene.
        GlobatData.gv().explorePercent = 90;

        GlobatData.gv().gEventPercentList.Clear();
        GlobatData.gv().gEventTypeList.Clear();

        //跳轉畫面
        audio_manager.playUISoundClip(audio_manager.SoundList.main_menu_Advenure);
        String nextSceneName = GlobatData.getSceneName(GlobatData.sceneList.scene_Adventure);
        GlobatData.setLevelTranslation(0.0f, 1.0f, 0.5f, nextSceneName);
    }

    /// <summary>
    /// Changes only the first entry equal to 1 into 2, so [2, 1, 1] becomes [2, 2, 1]. An empty
    /// list, or one without a 1, is left alone, but the effect and sound still play.
    /// </summary>
    private void event_EnemyAppearLow(EventData eventData)
    {
        //first to second
        for (int i = 0; i < GlobatData.gv().gEventTypeList.Count; i++)
        {
            if (GlobatData.gv().gEventTypeList[i] == 1)
            {
                GlobatData.gv().gEventTypeList[i] = 2;
                break;
            }
        }

        //particle
        GameObject prefabA = (GameObject)Resources.Load("Particle/Particle_EventWhiteGod");

        GameObject instanceA = NGUITools.AddChild(pathProgress.gameObject, prefabA);
        ParticleSystem ptc = instanceA.GetComponent<ParticleSystem>();
        ptc.Play();
        Destroy(instanceA, ptc.duration);

        audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_godWhite);

    }

    private void event_doubleLootGold(EventData eventData)
    {
        // Doubles the gold in place, so 150 becomes 300.
        GlobatData.gv().adventure_Gold = GlobatData.gv().adventure_Gold * 2;
    }


    /// <summary>
    /// Reverses event_EnemyAppearLow: the first entry equal to 2 becomes 1, so [2, 2, 1] becomes
    /// [1, 2, 1].
    /// </summary>
    private void event_EnemyAppearAdd(EventData eventData)
    {
        //second to first
        for (int i = 0; i < GlobatData.gv().gEventTypeList.Count; i++)
        {
            if (GlobatData.gv().gEventTypeList[i] == 2)
            {
                GlobatData.gv().gEventTypeList[i] = 1;
                break;
            }
        }

        //particle
        GameObject prefabA = (GameObject)Resources.Load("Particle/Particle_EnemyAdd");

        // The particle is added under the path progress bar.
        GameObject instanceA = NGUITools.AddChild(pathProgress.gameObject, prefabA);

    }

    private void event_HPDamage(EventData eventData)
    {
        // Parameter01 holds the damage as a positive number and is negated before
        // setPlayerHPChange, so "30" becomes -30.
        int hpDamage = int.Parse(eventData.Parameter01);

        //扣血
        hpDamage *= -1;
        setPlayerHPChange(hpDamage);

        //up to 3 blood splatters around the health bar
        int splatterCount = GlobatData.rndValue(1, 3);
        // Each splatter goes to a random point, with x within half the bar width either side and y
        // from 0 to twice the bar height. For example, a bar 200 wide and 20 high gives x in
        // -100..100 and y in 0..40.
        for (int i = 0; i < splatterCount; i++)
        {
            //random position
            float blood_x = GlobatData.rndValue((playerHPBar.width / 2) * -1, (playerHPBar.width / 2));
            float blood_y = GlobatData.rndValue(0, playerHPBar.height * 2);

            String pathBlood = "Screen_Combat/Sprite_blood";
            GameObject prefabBlood = (GameObject)Resources.Load(pathBlood);

            //parent the prefab to the health bar
            GameObject instance;
            // The sprite is instantiated with the monster image's rotation and z, then reparented
            // to the HP bar. localPosition is set again after parenting, so the random offset is
            // measured from the bar.
            instance = (GameObject)Instantiate(prefabBlood, new Vector3(blood_x, blood_y, monsterImage.transform.position.z), monsterImage.transform.rotation);
            instance.transform.parent = playerHPBar.transform;
            instance.transform.localPosition = new Vector3(blood_x, blood_y, monsterImage.transform.position.z);
        }
        // The trap sound plays once per damage event, however many splatters were drawn.
        audio_manager.playEventSoundClip(audio_manager.EventSoundList.event_trap_hpdamage);

    }
}
