/*
 * Prepares both fighters for a combat scene and runs its pause state. setEnemyInfo works on the
 * monster already held in enemy: it picks its image, effects, death sound and layout, then sets
 * starting HP, reward values and the baseline stats shown in the labels. setPlayerInfo fills
 * player either from challenge-combat settings or from the saved player stats and the current
 * adventure rune. setAbilityValue changes one of four stats on either side and refreshes that
 * side's label. Each pauseBy method sets its own flag and calls pauseGame, which rebuilds time
 * scale and button states from all flags together.
 */
using UnityEngine;
using System;
using System.Linq;
using Facebook.MiniJSON;

public partial class sceneCtl_combat : MonoBehaviour {

    /// <summary>
    /// Sets up the current enemy before the fight starts. It reads global combat flags set by the
    /// previous scene and clears several of them, so it must run only once per combat.
    /// </summary>
    void setEnemyInfo (){

		if (checkGiveMonsterCollect (enemy.ID)) {
			GlobatData.giveMonsterCollect(enemy.ID);
        }
        
        // Cleared so no bonus power is carried into this fight.
        enemy.additionPower = 0;

        string enemyImgStr = GlobatData.getMonsterImage(enemy);

        Texture2D enemyImg = (Texture2D)Resources.Load (enemyImgStr , typeof (Texture2D));

        // This is one else-if chain, so each enemy gets at most one special effect. Specific IDs
        // are checked first, then special type, then rank, then the varied IDs. An elite
        // endless-tower monster, for example, gets only the endless-tower effect.
        if (enemy.ID == Monster.MonsterList.MON999_SEAL_WATCHER)
        {
            GameObject sealEffect = (GameObject)Resources.Load("Particle/EffectP_RuneSealCircle");
            // Several branches put their spawned effect in endlessTowerMonsterEffectObj, parented
            // beside the breathing image, whatever kind of monster it is.
            endlessTowerMonsterEffectObj = NGUITools.AddChild(monsterBreathImage.parent.gameObject, sealEffect);
        }
		else if (enemy.ID == Monster.MonsterList.MON270_CLONE_AJORAH) {
			GlobatData.gv().isAjorahFinalCombat = true;
		}
		else if (enemy.spType == Monster.SpecialMonster.MON_SP_ENDLESS_TOWER) {
            monsterBreathImage.GetComponent<TweenColor>().enabled = true;

            GameObject sealEffect = (GameObject)Resources.Load("Particle/EffectP_EndlessTower");
            endlessTowerMonsterEffectObj = NGUITools.AddChild(monsterBreathImage.parent.gameObject, sealEffect);
        }
		else if (enemy.spType == Monster.SpecialMonster.MON_SP_CRYSTALLIED) {
            // Greys the monster out. The crystal effect is placed under monsterContainer, 200
            // units down, and is not stored in a field.
            monsterBreathImage.color = new Color(0.4f, 0.4f, 0.4f, 1);

            GameObject crystalize = (GameObject)Resources.Load("Particle/EffectP_Crystallized");
            GameObject crystalizeObj = NGUITools.AddChild(monsterContainer, crystalize);
            crystalizeObj.transform.localPosition = new Vector3(0, -200, 0);
        }
		else if (enemy.rank == Monster.MonsterRank.MON_RANK_ELITE) {

			// Elite and overlord rewrite the tween's from/to colours before enabling it. Leader
			// and endless tower enable the tween with the colours it already has.
			monsterBreathImage.GetComponent<TweenColor>().from = new Color(148.0f/255.0f, 192.0f/255.0f, 199.0f/255.0f);
			monsterBreathImage.GetComponent<TweenColor>().to = new Color(216.0f/255.0f, 247.0f/255.0f, 255.0f/255.0f);
			monsterBreathImage.GetComponent<TweenColor>().enabled = true;

			GameObject elite = (GameObject)Resources.Load("Particle/EffectP_Elite");
			endlessTowerMonsterEffectObj = NGUITools.AddChild(monsterBreathImage.parent.gameObject, elite);
		}
        else if (enemy.rank == Monster.MonsterRank.MON_RANK_LEADER)
        {
            monsterBreathImage.GetComponent<TweenColor>().enabled = true;

            GameObject leader = (GameObject)Resources.Load("Particle/EffectP_Leader");
            endlessTowerMonsterEffectObj = NGUITools.AddChild(monsterBreathImage.parent.gameObject, leader);
        }
        else if (enemy.rank == Monster.MonsterRank.MON_RANK_OVERLORD)
        {
			monsterBreathImage.GetComponent<TweenColor>().from = new Color(245.0f/255.0f, 195.0f/255.0f, 0.0f/255.0f);
			monsterBreathImage.GetComponent<TweenColor>().to = new Color(100.0f/255.0f, 100.0f/255.0f, 100.0f/255.0f);
			monsterBreathImage.GetComponent<TweenColor>().duration = 5.0f;
			monsterBreathImage.GetComponent<TweenColor>().enabled = true;

			GameObject overlord = (GameObject)Resources.Load("Particle/EffectP_Overlord");
			endlessTowerMonsterEffectObj = NGUITools.AddChild(monsterBreathImage.parent.gameObject, overlord);
        }
        else if (enemy.ID == Monster.MonsterList.MON262_VARIED_TIKUI ||
                 enemy.ID == Monster.MonsterList.MON263_VARIED_BLADER ||
                 enemy.ID == Monster.MonsterList.MON264_FALLEN_EYE)
        {
            GameObject varied = (GameObject)Resources.Load("Particle/EffectP_Veried");
            endlessTowerMonsterEffectObj = NGUITools.AddChild(monsterBreathImage.parent.gameObject, varied);
        }

		monsterBreathImage.mainTexture = (Texture) enemyImg;

        // Texture width decides the death sound: width 600 or more uses the large sound, anything
        // narrower the small one.
        if (enemyImg.width >= 600)
        {
            monsterDeatSound = audio_manager.SoundList.effect_combat_monster_dead_large;
        }
        else
        {
            monsterDeatSound = audio_manager.SoundList.effect_combat_monster_dead_small;
        }

        // Default upward offset of 20 for the image position. The harpy uses 50 and the blood wolf
        // -50. The shadow maggot keeps 20 but is drawn at 0.4 alpha.
        int monImg_offset = 20;

		if (enemy.ID == Monster.MonsterList.MON054_HARPY)
        {
            monImg_offset = 50;
        }
		else if (enemy.ID == Monster.MonsterList.MON062_BLOOD_WOLF)
        {
            monImg_offset = -50;
        }
		else if (enemy.ID == Monster.MonsterList.MON233_SHADOW_MAGGOT)
        {
            monsterImage.GetComponent<UITexture>().alpha = 0.4f;
        }

		// Both images are sized to the texture's pixel size, so the layout below depends on the
		// loaded image.
		monsterImage.SetDimensions(enemyImg.width, enemyImg.height);
		monsterBreathImage.SetDimensions(enemyImg.width, enemyImg.height);


        // Places the image's centre half its height down, plus the offset. With height 400 and
        // offset 20, y = -200 + 20 = -180. Height is divided as an int, so an odd height 401 also
        // gives -200.
        monsterBreathImage.transform.localPosition = new Vector3(0, -1 * (enemyImg.height / 2) + monImg_offset, 0);
        // The position tween starts from the spot just computed, so the breathing motion is
        // anchored there.
        monsterBreathImage.transform.GetComponent<TweenPosition>().from = new Vector3(monsterBreathImage.transform.localPosition.x, 
                                                                                      monsterBreathImage.transform.localPosition.y, 
                                                                                      monsterBreathImage.transform.localPosition.z);
        // The breathing tween stretches the image by 10 pixels of height. With height 400 it runs
        // from 400 to 410.
        monsterBreathImage.GetComponent<TweenHeight>().from = enemyImg.height;
        monsterBreathImage.GetComponent<TweenHeight>().to = enemyImg.height + 10;

        // Receives the texture so the shadow can follow the image size.
        setMonsterShadow(enemyImg);        

        //Reset Fetus
		if (enemy.ID == Monster.MonsterList.MON115_SIN_FETUS || enemy.ID == Monster.MonsterList.MON210_FOUL_FETUS) {
            // The fetus monsters swap their breathing texture to the image path with "A" appended,
            // replacing the one assigned above. Sizes and position still come from the first
            // texture.
            string notMutatedEnemyImgStr = GlobatData.getMonsterImage(enemy);

            Texture2D notMutatedEnemyImg = (Texture2D)Resources.Load (notMutatedEnemyImgStr + "A" , typeof (Texture2D));

            monsterBreathImage.mainTexture = (Texture) notMutatedEnemyImg;
        }

        // Cleared first. The branches below set it again when the fight comes back from a summon
        // or is gregarious.
        GlobatData.gv().isArenaSummonCombat = false;
        // Raised or returning fights keep the enemy's current HP instead of resetting it, only
        // lifting it to 1 if it is at or below 0. The flag is consumed here.
        if (GlobatData.gv().isRaiseCombat)
        {
            GlobatData.gv().isRaiseCombat = false;

            if (enemy.hp <= 0)
            {
                enemy.hp = 1;
            }
        }
        else if (GlobatData.gv().isReturnFromSummonCombat)
        {
            GlobatData.gv().isArenaSummonCombat = true;
            GlobatData.gv().isReturnFromSummonCombat = false;

            if (enemy.hp <= 0)
            {
                enemy.hp = 1;
            }
        }
        else
        {
            if (GlobatData.gv().adventureStillBuffer == Rune.RuneGameList.RUNES_BUFFER_PURPLE_CURSE)
            {
                // With the purple curse buffer the enemy starts below full. With maxHp 1000 and a
                // rune probability of 50, setEnemyHP gets 500.
                setEnemyHP(enemy.maxHp * Rune.getBaseRune(Rune.RuneGameList.RUNES_BUFFER_PURPLE_CURSE).probability / 100.0f);
            }
            else if (GlobatData.gv().adventureStillBuffer == Rune.RuneGameList.RUNES_DEBUFFER_PURPLE_CURSE)
            {
                enemy.maxHp = enemy.maxHp * 2.0f;
                setEnemyHP(enemy.maxHp * 2.0f);
            }
            else
            {
                // The normal case starts the enemy at full HP.
                setEnemyHP(enemy.maxHp);
            }
        }

        // Read after the HP block, so a gregarious fight also marks isArenaSummonCombat and clears
        // its own flag.
        if (GlobatData.gv().isGregariousCombat)
        {
            GlobatData.gv().isArenaSummonCombat = true;
            GlobatData.gv().isGregariousCombat = false;
        }

        //check unknow monster exp
        if (enemy.exp == 0) {
			enemy.exp = Monster.getDefaultEXPByMonsterLV((int)enemy.level);
        }

        //Gold Power BUFF
		if (GlobatData.gv().adventureStillBuffer == Rune.RuneGameList.RUNES_BUFFER_YELLOW_RICH)
        {
            // Scales the gold reward by the rune's power and casts the result back to uint, which
            // drops the fraction. Gold 15 with power 1.5 gives 22.
            enemy.gold = (uint)((float)enemy.gold * Rune.getBaseRune(Rune.RuneGameList.RUNES_BUFFER_YELLOW_RICH).power);
        }

        //enemy ability setting
        origin_enemy_hitRate = enemy.hitRate;
        origin_enemy_dodge = enemy.dodge;
        origin_enemy_critical = enemy.critical;
        origin_enemy_block = enemy.blocking;
        origin_enemy_speed = enemy.speed;

        // Keeps the starting crystal type next to the live one, which may change during the fight.
        enemy.originalCrystalType = enemy.crystalType;

        ability_enemy_hitRate.setTextContent(origin_enemy_hitRate.ToString("F1") + "%");
        ability_enemy_dodge.setTextContent(origin_enemy_dodge.ToString("F1") + "%");
        ability_enemy_critical.setTextContent(origin_enemy_critical.ToString("F1") + "%");
        ability_enemy_block.setTextContent(origin_enemy_block.ToString("F1") + "%");

		// The pause screen shows the monster's description, looked up as its keyname plus "_D".
		pauseText.setTextContent (Localization.Get (enemy.keyname + "_D"));
    }

	/// <summary>
	/// Builds the player side. Challenge combat takes stats from settings or from a monster; normal
	/// combat takes the saved stats and the current adventure rune. In both paths the baseline
	/// stats are recorded and shown before any buffer is added.
	/// </summary>
	void setPlayerInfo(){

        if (GlobatData.gv().gChallengeCombatFlag)
        {
            // Still buffers picked below are only applied after HP and buttons are set, so a
            // rejected buffer leaves the setup unchanged.
            Buffer stillBuf = null;
            Buffer otherBuf = null;

			// The test-monster ID means a test player: stats come from a configured level and the
			// six skills from configured rune/level pairs.
			if (GlobatData.gv().CHALLENGE_COMBAT_VAR_PLAYERMONID == Monster.MonsterList.MON999_TEST_MON)
            {
                float playerLv = GlobatData.gv().CHALLENGE_COMBAT_VAR_TESTPLAYER_LV;
                
				player.hitRate = Player.getHitRateByLv(playerLv);
				player.dodge = Player.getDodgebyByLv(playerLv);
				player.critical = Player.getCriticalByLv(playerLv);
				player.blocking = Player.getBlockingByLv(playerLv);
				player.maxHp = Player.getHpByLv(playerLv); 

				player.skill01 = Skill.composeTempSkill(GlobatData.gv().CHALLENGE_COMBAT_RUNE_01 , GlobatData.gv().CHALLENGE_COMBAT_RUNE_01_LV);
				player.skill02 = Skill.composeTempSkill(GlobatData.gv().CHALLENGE_COMBAT_RUNE_02 , GlobatData.gv().CHALLENGE_COMBAT_RUNE_02_LV);
				player.skill03 = Skill.composeTempSkill(GlobatData.gv().CHALLENGE_COMBAT_RUNE_03 , GlobatData.gv().CHALLENGE_COMBAT_RUNE_03_LV);
				player.skill04 = Skill.composeTempSkill(GlobatData.gv().CHALLENGE_COMBAT_RUNE_04 , GlobatData.gv().CHALLENGE_COMBAT_RUNE_04_LV);
				player.skill05 = Skill.composeTempSkill(GlobatData.gv().CHALLENGE_COMBAT_RUNE_05 , GlobatData.gv().CHALLENGE_COMBAT_RUNE_05_LV);
				player.skill06 = Skill.composeTempSkill(GlobatData.gv().CHALLENGE_COMBAT_RUNE_06 , GlobatData.gv().CHALLENGE_COMBAT_RUNE_06_LV);

                if (GlobatData.gv().CHALLENGE_STILL_BUFFER != Rune.RuneGameList.RUNE_NONE)
                {
                    stillBuf = Buffer.setStillBufferParameter(GlobatData.gv().CHALLENGE_STILL_BUFFER, GlobatData.gv().CHALLENGE_STILL_BUFFER_LV);
                }
            }
            else
            {
                // Otherwise the player copies a monster's stats. All six slots first get an empty
                // rune at level 1, and only the monster's non-null skills replace them, so no slot
                // stays null.
                Monster m = Monster.getMonsterByID(GlobatData.gv().CHALLENGE_COMBAT_VAR_PLAYERMONID, false);

                player.hitRate = m.hitRate;
                player.dodge = m.dodge;
                player.critical = m.critical;
                player.blocking = m.blocking;
                player.maxHp = m.maxHp;

                player.skill01 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_GEM_NONE, 1);
                player.skill02 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_GEM_NONE, 1);
                player.skill03 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_GEM_NONE, 1);
                player.skill04 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_GEM_NONE, 1);
                player.skill05 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_GEM_NONE, 1);
                player.skill06 = Skill.composeTempSkill(Rune.RuneGameList.RUNE_GEM_NONE, 1);

                if (m.skill01 != null)
                {
                    player.skill01 = m.skill01;
                }
                if (m.skill02 != null)
                {
                    player.skill02 = m.skill02;
                }
                if (m.skill03 != null)
                {
                    player.skill03 = m.skill03;
                }
                if (m.skill04 != null)
                {
                    player.skill04 = m.skill04;
                }
                if (m.skill05 != null)
                {
                    player.skill05 = m.skill05;
                }
                if (m.skill06 != null)
                {
                    player.skill06 = m.skill06;
                }

                if (m.stillBuffer != Rune.RuneGameList.RUNE_NONE)
                {
                    stillBuf = Buffer.setStillBufferParameter(m.stillBuffer, m.stillBufferLv);
                }

                // This one monster also gets a flicker buffer at level 1, on top of its own still
                // buffer.
                if (m.ID == Monster.MonsterList.MON134_HELL_FLAME)
                {
                    otherBuf = Buffer.setStillBufferParameter(Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER, 1);
                }
            }

            //Player crystal is decided by player's god
            player.crystalType = (GlobatData.crystalType)GlobatData.getPlayerGod();

            // Recorded before the still buffers below are added, so the labels show values without
            // buffer effects.
            origin_player_hitRate = player.hitRate;
            origin_player_dodge = player.dodge;
            origin_player_critical = player.critical;
            origin_player_block = player.blocking;

            ability_player_hitRate.setTextContent(origin_player_hitRate.ToString("F1") + "%");
            ability_player_dodge.setTextContent(origin_player_dodge.ToString("F1") + "%");
            ability_player_critical.setTextContent(origin_player_critical.ToString("F1") + "%");
            ability_player_block.setTextContent(origin_player_block.ToString("F1") + "%");

            // The setting is passed in before setButton, so skill name labels match the option.
            switchSkillNameLabel(GlobatData.GetOptionOnOff());

            setButton();

            // The challenge player always starts at full HP of the stats just set.
            setPlayerHP(player.maxHp);

            //Players' Continuous Buffs
            if (stillBuf != null)
            {
                // Buffer IDs are sorted by range. Above 4000 and below 65535 goes to player.debuf,
                // above 3000 and below 4000 to player.buf. Exactly 3000, 4000 or anything else is
                // only logged.
                bool isReceived = false;

                //Debuff
                if ((int)stillBuf.ID > 4000 && (int)stillBuf.ID < 65535)
                {
                    isReceived = addBuffer(stillBuf, player.debuf);
                }
                //Players' Buf
                else if ((int)stillBuf.ID > 3000 && (int)stillBuf.ID < 4000)
                {
                    isReceived = addBuffer(stillBuf, player.buf);
                }
                else
                {
                    Debug.Log("Invalid enemy still buffer ID: " + stillBuf.ID);
                }

                if (isReceived)
                {
                    // Runs only when addBuffer reports the buffer was taken, so an effect is not
                    // applied for a buffer that was not added.
                    check_DIR_Buffer(stillBuf, player, true, true);
                }
            }

            if (otherBuf != null)
            {
                bool isReceived = false;
                
                //Debuff
                if ((int)otherBuf.ID > 4000 && (int)otherBuf.ID < 65535)
                {
                    isReceived = addBuffer(otherBuf, player.debuf);
                }
                //Players' Buf
                else if ((int)otherBuf.ID > 3000 && (int)otherBuf.ID < 4000)
                {
                    isReceived = addBuffer(otherBuf, player.buf);
                }
                else
                {
                    Debug.Log("Invalid enemy still buffer ID: " + otherBuf.ID);
                }
                
                if (isReceived)
                {
                    check_DIR_Buffer(otherBuf, player, true, true);
                }
            }

            // Set last in both branches, taken from the saved player data even in challenge
            // combat.
            player.ulSkill = UnlimitedSkill.getUnlimitedSkillByID(GlobatData.getPlayerUnlimitedSkill());
        }
        else
        {
            // Normal combat reads the saved stats. As in the challenge path, the baseline is
            // recorded before skills and HP.
            player.hitRate = GlobatData.playerHitRate();
            player.dodge = GlobatData.playerDodge();
            player.critical = GlobatData.playerCritical();
            player.blocking = GlobatData.playerBlocking();
            player.maxHp = GlobatData.playerHP();

            player.crystalType = (GlobatData.crystalType)GlobatData.getPlayerGod();

            origin_player_hitRate = player.hitRate;
            origin_player_dodge = player.dodge;
            origin_player_critical = player.critical;
            origin_player_block = player.blocking;

            ability_player_hitRate.setTextContent(origin_player_hitRate.ToString("F1") + "%");
            ability_player_dodge.setTextContent(origin_player_dodge.ToString("F1") + "%");
            ability_player_critical.setTextContent(origin_player_critical.ToString("F1") + "%");
            ability_player_block.setTextContent(origin_player_block.ToString("F1") + "%");

            player.skill01 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(1));
            player.skill02 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(2));
            player.skill03 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(3));
            player.skill04 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(4));
            player.skill05 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(5));
            player.skill06 = Skill.composePlayerSkill(GlobatData.getPlayerSkill(6));

            switchSkillNameLabel(GlobatData.GetOptionOnOff());

            setButton();

            //Player HP
            if (GlobatData.gv().adventureStillBuffer == Rune.RuneGameList.RUNES_BUFFER_GREEN_HP)
            {
                // The green HP buffer doubles max HP and starts the player full. 500 becomes 1000
                // and HP starts at 1000.
                player.maxHp = player.maxHp * 2;
                setPlayerHP(player.maxHp);
            }
            else if (GlobatData.gv().adventureStillBuffer == Rune.RuneGameList.RUNES_DEBUFFER_GREEN_HP)
            {
                // The green HP debuffer halves the carried adventure HP in global data, so the
                // loss lasts past this fight. If halving gives 0 or less it is raised to 1, so the
                // player never starts dead.
                GlobatData.gv().adventure_HP = GlobatData.gv().adventure_HP / 2;
                
                if (GlobatData.gv().adventure_HP <= 0)
                {
                    GlobatData.gv().adventure_HP = 1;
                }
                
                setPlayerHP(GlobatData.gv().adventure_HP);
            }
            else
            {
                // Without those runes the player starts with the HP carried over from the
                // adventure, not max HP.
                setPlayerHP(GlobatData.gv().adventure_HP);
            }

            player.ulSkill = UnlimitedSkill.getUnlimitedSkillByID(GlobatData.getPlayerUnlimitedSkill());
        }
	}

//For Buffer / Skill
    void setAbilityValue(Player target, playerAbility ability , float value, bool setDirectly = false){
        
        // Tells sides apart by reference to the enemy field. userTarget is the other fighter, the
        // one hit by the precision shot below.
        bool isEnemy = target != enemy ? false : true;

        Player userTarget = player;

        if (!isEnemy)
        {
            userTarget = enemy;
        }

        // Each case works the same way: change the stat, pick that side's label, show it, then
        // show an up or down arrow only if the value changed.
        switch (ability) {
            case playerAbility.ABILITY_HIT_RATE:
            {
                float oldValue = target.hitRate;

                UISubLabel hitRate_label = null;

                // By default value is added: hitRate 80 with value -10 gives 70. With setDirectly
                // it replaces the stat instead.
                if (!setDirectly)
                {
                    target.hitRate += value;

                    Buffer b = Buffer.getBuffer(target, Rune.RuneGameList.RUNE_BUFFER_OTH_PRECISION_SHOT);

                    //Check Basic Skill Self BUFF
                    if (b != null && value > 0)
                    {
                        StartCoroutine(damageTargetDelay (true, userTarget, (uint)value, null, b, 0.6f));

                        addParticle("EffectP_PrecisionShot");

                        spotBufIcon(b, target);
                    }
                }
                else
                {
                    target.hitRate = value;
                }
                    
                if (!isEnemy)
                {
                    hitRate_label = ability_player_hitRate;
                }
                else
                {
                    hitRate_label = ability_enemy_hitRate;
                }
                    
                // The stored stat may go negative but the label never shows it. 20 minus 30 keeps
                // -10 in the stat and shows "0%".
                if (target.hitRate < 0)
                {
                    hitRate_label.setTextContent("0%");
                }
                else
                {
                    hitRate_label.setTextContent(target.hitRate.ToString("F1") + "%");
                }
                    
                // Equal old and new values show no arrow, e.g. when setDirectly passes the current
                // value.
                if (oldValue < target.hitRate)
                {
                    showAblityChangeArrow(hitRate_label, true);
                }
                else if(oldValue > target.hitRate)
                {
                    showAblityChangeArrow(hitRate_label, false);
                }
            }
                break;
                
            case playerAbility.ABILITY_DODGE:
            {
                float oldValue = target.dodge;
                
                UISubLabel dodge_label = null;

                if (!setDirectly)
                {
                    target.dodge += value;
                }
                else
                {
                    target.dodge = value;
                }
                
                if (!isEnemy)
                {
                    dodge_label = ability_player_dodge;
                }
                else
                {
                    dodge_label = ability_enemy_dodge;
                }
                
                // Same negative rule as hit rate: the stored dodge is left as is and only the
                // label is floored at 0%.
                if (target.dodge < 0)
                {
                    dodge_label.setTextContent("0%");
                }
                else
                {
                    dodge_label.setTextContent(target.dodge.ToString("F1") + "%");
                }
                
                if (oldValue < target.dodge)
                {
                    showAblityChangeArrow(dodge_label, true);
                }
                else if(oldValue > target.dodge)
                {
                    showAblityChangeArrow(dodge_label, false);
                }
            }
                break;
                
                
            case playerAbility.ABILITY_CRITICAL:
            {
                float oldValue = target.critical;
                
                UISubLabel critical_label = null;

                // Critical follows the hit-rate steps but has no buffer side effect.
                if (!setDirectly)
                {
                    target.critical += value;
                }
                else
                {
                    target.critical = value;
                }
                
                if (!isEnemy)
                {
                    critical_label = ability_player_critical;
                }
                else
                {
                    critical_label = ability_enemy_critical;
                }
                
                if (target.critical < 0)
                {
                    critical_label.setTextContent("0%");
                }
                else
                {
                    critical_label.setTextContent(target.critical.ToString("F1") + "%");
                }
                
                if (oldValue < target.critical)
                {
                    showAblityChangeArrow(critical_label, true);
                }
                else if(oldValue > target.critical)
                {
                    showAblityChangeArrow(critical_label, false);
                }
            }
                break;
                
                
            case playerAbility.ABILITY_BLOCK:
            {
                float oldValue = target.blocking;
                
                UISubLabel block_label = null;

                // Blocking follows the same steps and labels as the other stats.
                if (!setDirectly)
                {
                    target.blocking += value;
                }
                else
                {
                    target.blocking = value;
                }
                
                if (!isEnemy)
                {
                    block_label = ability_player_block;
                }
                else
                {
                    block_label = ability_enemy_block;
                }
                
                if (target.blocking < 0)
                {
                    block_label.setTextContent("0%");
                }
                else
                {
                    block_label.setTextContent(target.blocking.ToString("F1") + "%");
                }
                
                if (oldValue < target.blocking)
                {
                    showAblityChangeArrow(block_label, true);
                }
                else if(oldValue > target.blocking)
                {
                    showAblityChangeArrow(block_label, false);
                }
            }
                break;
                
            // Any other ability value changes nothing and updates no label.
            default:
                break;
        }
    }

	void showAblityChangeArrow(UISubLabel label, bool isAdd){
	}

    //Functions
    public bool gameIsPause()
    {
        // Unlike pauseGame, this also counts the unlimited-skill flag, so callers see a pause
        // while that skill runs even though time keeps going.
        if (pauseFlag_pauseBtn || pauseFlag_exitConfirm || pauseFlag_skillDescription || pauseFlag_unlimitedSkill)
        {
            return true;
        }

        return false;
    }

    //EXIT Panel Call this func too
    private void pauseByDisplaySkillDescription(bool pause)
    {
        // While the unlimited skill runs the call is dropped, so the flag stays at its earlier
        // value.
        if (pauseFlag_unlimitedSkill)
        {
            return;
        }

        pauseFlag_skillDescription = pause;
        
        // The pause button is enabled only when neither the skill description nor the exit confirm
        // is open, so the two overlays cannot stack on the pause panel.
        if (!pauseFlag_skillDescription && !pauseFlag_exitConfirm)
        {
            pauseBtn.isEnabled = true;
        }
        else
        {
            pauseBtn.isEnabled = false;
        }

        pauseGame();
    }

    /// <summary>
    /// Shows or hides the pause overlay, its text and sigil button. Unlike the other two, it leaves
    /// pauseBtn's enabled state alone.
    /// </summary>
    public void pauseByPauseBtn(bool pause)
    {
        if (pauseFlag_unlimitedSkill)
        {
            Debug.Log("Press Pause when uSkill trigger");
            return;
        }

        pauseFlag_pauseBtn = pause;

        pauseLayer.enabled = pause;
        pauseText.gameObject.SetActive(pause);
        pauseSigilBtn.SetActive(pause);
        
        if (pause)
        {
            // While paused, every skill name label is shown. On resume they go back to the saved
            // on/off option.
            foreach (GameObject o in skillNameLabel)
            {
                o.SetActive(pause);
            }
        }
        else
        {
            foreach (GameObject o in skillNameLabel)
            {
                o.SetActive(GlobatData.GetOptionOnOff());
            }
        }

        pauseGame();
    }

    /// <summary>
    /// Mirrors the skill-description handler, using the exit-confirm flag.
    /// </summary>
    public void pauseByExitConfirm(bool pause)
    {
        if (pauseFlag_unlimitedSkill)
        {
            return;
        }

        pauseFlag_exitConfirm = pause;

        if (!pauseFlag_skillDescription && !pauseFlag_exitConfirm)
        {
            pauseBtn.isEnabled = true;
        }
        else
        {
            pauseBtn.isEnabled = false;
        }

        pauseGame();
    }

    /// <summary>
    /// Works out the pause state from the three flags, not from the caller's argument. Closing one
    /// overlay while another is open keeps time stopped.
    /// </summary>
    private void pauseGame()
    {
        UIButton background = returnBtn.transform.FindChild("Btn_Return").GetComponent<UIButton>();
        
        if (pauseFlag_exitConfirm || pauseFlag_pauseBtn || pauseFlag_skillDescription)
        {
            // A time scale of 0 stops time-based updates. Buttons are turned off as well, since
            // input is not tied to time.
            Time.timeScale = 0;

            disableQteButton();
            disableSkillButton();

            background.isEnabled = false;
            godGiftReturnBtn.isEnabled = false;
            godGiftBtn.isEnabled = false;

            if (ParasiticBtn != null)
            {
                // Looks for the parasitic rune effect by its instance name and hides it while
                // paused. A missing button or child is skipped.
                Transform particle = ParasiticBtn.transform.FindChild("Panel_runeEffect_Parasitic(Clone)");
                if (particle != null)
                {
                    particle.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            Time.timeScale = 1;
            
            // On resume QTE buttons come back only if qteDisable is not set. Skill buttons are
            // always re-enabled.
            if (!qteDisable)
            {
                enableQteButton();
            }
            
            enableSkillButton();
            
            background.isEnabled = true;
            godGiftReturnBtn.isEnabled = true;
            godGiftBtn.isEnabled = true;

            if (ParasiticBtn != null)
            {
                Transform particle = ParasiticBtn.transform.FindChild("Panel_runeEffect_Parasitic(Clone)");
                if (particle != null)
                {
                    particle.gameObject.SetActive(true);
                }
            }
        }
    }

    public GodGiftBuf checkGodGiftBufIdx(Rune.RuneGameList bufID)
    {
        // Linear search that returns the first entry with a matching rune ID, or null if none
        // matches.
        foreach (GodGiftBuf godGiftBuf in godGiftBufIndex)
        {
            if (godGiftBuf.runeID == bufID)
            {
                return godGiftBuf;
            }
        }

        return null;
    }
}
