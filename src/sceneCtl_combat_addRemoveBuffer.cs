/*
 * Keeps four status-effect lists (player and enemy, buff and debuff) in step with the stat effects
 * they apply and with the icon buttons that show them. addBuffer is the path for every addition:
 * it scales the duration, replaces an entry with the same ID or the same defense type, or appends
 * up to three entries, evicting the first non-still entry when full. Within addBuffer, an entry's
 * effect is undone through check_DIR_Buffer with false before a newcomer's is applied with true.
 * addStillBuffer feeds the combat-start sources through addBuffer. removeBuffer,
 * adjustBufferDuration and updateBufferDisplay find a list's buttons through getBtnArrayByBufList;
 * materials created for cooldown sprites are tracked so each redraw can destroy the previous one.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour
{	
	// Buffer that needs to do dir_action will be included.
	//	When a new buffer is added:
	//		if it can't be added due to buffers num limit
	//			try to remove the buffers that don't have dir_action
	//			if no buffer can be removed
	//				return false
	//		else
	//			add the buffer to its Array
	//			check dir_action
	//
	//	When a buffer is removed:
	//		remove the buffer from its Array
	//		undo dir_action
	//
	//	When a buffer is renewed:
	//		undo dir_action of the old buffer
	//		update the buffer
	//		check dir_action of the new buffer
	bool addBuffer(Buffer buffer, List<Buffer> bufArray)
	{
		bool hasExactlyName = false; 
		bool hasSameGroup = false;
		int sameGroupIndex = 0;
		bool foundStillBufferRemoved = false;
		
		// Any list other than the player's two is treated as the enemy's, so target defaults to
		// enemy.
		bool targetIsPlayer = false;
		Player target = enemy;
		if(bufArray == player.buf || bufArray == player.debuf)
		{
			target = player;
			targetIsPlayer = true;
		}


	
		// Add time if target has RUNE_DEBUFFER_OTH_FLUCTUATIONE
		bool isBufferText = false;
		// isBufferText also becomes the isBuffer argument of displayAddBufferMessage, choosing the
		// label prefab and container.
		if(Rune.runeIsBufferGroup(buffer.ID))
		{
			isBufferText = true;
		}
		// Fluctuation on the target shortens buff-group durations and lengthens all others by its
		// probability as a percent: with TotalDuration 10 and probability 20, a buff gets
		// 10*80/100 = 8 and a debuff 10*120/100 = 12. It runs before the scan, so replacements are
		// scaled too.
		Buffer b = Buffer.getBuffer(target, Rune.RuneGameList.RUNE_DEBUFFER_OTH_FLUCTUATION);
		if(b != null)
		{
			if(isBufferText)
			{
				buffer.TotalDuration = buffer.TotalDuration * (100 - b.probability) / 100;
			}
			else
			{
				buffer.TotalDuration = buffer.TotalDuration * (100 + b.probability) / 100;
			}
			spotBufIcon(b, target);
		}
		
		// Every entry is checked; if several share the defense type, sameGroupIndex ends on the
		// last one.
		for (int i = 0; i < bufArray.Count; i++)
		{
			Buffer existBuf = bufArray[i];
			
			// if buffer has exactly name
			if(existBuf.ID == buffer.ID)
			{
				// The renewal takes over the old entry's ExistTime, and the old entry's
				// CurrentDuration is zeroed.
				existBuf.CurrentDuration = 0;
				buffer.ExistTime = bufArray[i].ExistTime;
				
				
				
				// The flag given to check_DIR_Buffer here is true for player.buf and enemy.debuf
				// and false for the other two lists.
				bool isDebuff = false;
				if(bufArray == player.buf || bufArray == enemy.debuf)
				{
					isDebuff = true;
				}
				
				// check RUNE_MON_DEBUFFER_DUR_BITTER_COLD
				int oldBitterColdDamageEnemy = 0;
				// check_DIR_Buffer changes bitterColdDamage_Enemy during the undo and reapply, so
				// the value is saved here and restored afterwards to keep it across a renewal.
				if(existBuf.ID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BITTER_COLD)
				{
					oldBitterColdDamageEnemy = bitterColdDamage_Enemy;
				}
				// The old entry's effect must be undone before the slot is overwritten, or it
				// would stay applied with no entry left to undo it.
				check_DIR_Buffer(existBuf, target, isDebuff, false);

				// Replacing in place keeps list order, so the entry keeps its button position.
				bufArray[i] = buffer;
				hasExactlyName = true;
				
				
				// Renewing a still entry still replaces it, but the method then returns false.
				if(existBuf.isStillBuffer)
				{
					foundStillBufferRemoved = true;
				}
				addBufferParticleEffect(i, buffer, bufArray);
				
				
				
				updateBufferDisplay(bufArray, buffer, false);
				check_DIR_Buffer(buffer, target, isDebuff, true);
				
				if(existBuf.ID == Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BITTER_COLD)
				{
					bitterColdDamage_Enemy = oldBitterColdDamageEnemy;
				}
				
				
				// The sound is chosen by the group of the old entry's ID.
				if(Rune.runeIsDeBufferGroup(existBuf.ID))
				{
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.deBuff_abilityDown);
				}
				else
				{
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.buffer_abilityUp);
				}
				
			}
			
			// if buffer has same group
			else if((existBuf.Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DEFENSE
				&& buffer.Type == Rune.RuneTypeList.RUNE_TYPE_PHYSICAL_DEFENSE)
				|| (existBuf.Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DEFENSE
				&& buffer.Type == Rune.RuneTypeList.RUNE_TYPE_MAGICAL_DEFENSE))
			{
				// Only a same-type physical or magical defense entry counts as a group match;
				// nothing changes until after the scan.
				sameGroupIndex = i;
				hasSameGroup = true;
				if(existBuf.isStillBuffer)
				{
					foundStillBufferRemoved = true;
				}
			}
		}
		
		// add new effect
		if(!hasExactlyName && !hasSameGroup)
		{
			// A list holds at most three entries; the particle effect gets the index the new entry
			// will occupy.
			if(bufArray.Count < 3)
			{
				addBufferParticleEffect(bufArray.Count, buffer, bufArray);
				bufArray.Add(buffer);
				
				displayAddBufferMessage(buffer.ID, targetIsPlayer, isBufferText);
			}
			else
			{
				
				// On a full list the flag follows the same list rule as the renewal branch.
				bool isDebuff = false;
				if(bufArray == player.buf || bufArray == enemy.debuf)
				{
					isDebuff = true;
				}
				
				Buffer oldBuffer = null;
				// The first non-still entry in list order is evicted; still entries can't be
				// pushed out.
				foreach (Buffer buf in bufArray) 
				{
					if(!buf.isStillBuffer)
					{
						oldBuffer = buf;
						break;
					}
				}
				
				// The evicted entry's effect is undone on the list's owner before it is removed.
				if(oldBuffer != null)
				{
					if(bufArray == player.buf || bufArray == player.debuf)
					{
						check_DIR_Buffer(oldBuffer, player, isDebuff, false);
					}
					else
					{
						check_DIR_Buffer(oldBuffer, enemy, isDebuff, false);
					}
					bufArray.Remove(oldBuffer);
				}
				else
				{
					// When all three entries are still entries, the list is left as it was and the
					// buffer is refused.
					GlobatData.DEBUG_LOG(GlobatData.debugMessageLevel.BK_Warning, "No buffer to remove");
					return false;
				}
				
				bufArray.Add(buffer);
				displayAddBufferMessage(buffer.ID, targetIsPlayer, isBufferText);
			}
			
			// Both append paths redraw the buttons.
			updateBufferDisplay(bufArray, buffer, false);
		}

		
		// For a group match this returns before the replacement below, so a still defense entry
		// blocks a new same-type buffer and the list is unchanged.
		if(foundStillBufferRemoved)
		{
			return false;
		}
		
		if(hasSameGroup)
		{
			Buffer existBuf = bufArray[sameGroupIndex];
			
			// if found Defense Modifier, replace the old one
			Player target2 = target;
			bool isBuffer = false;
			// In this branch the effect goes to the owner of the list, and check_DIR_Buffer's flag
			// is true only for player.buf.
			if(bufArray == player.buf)
			{
				target2 = player;
				isBuffer = true;
			}
			// Undo, swap, then apply, so only one defense modifier of the type is active at a
			// time.
			check_DIR_Buffer(existBuf, target2, isBuffer, false);
			
			bufArray[sameGroupIndex] = buffer;
			
			displayAddBufferMessage(buffer.ID, targetIsPlayer, isBufferText);
			
			check_DIR_Buffer(buffer, target2, isBuffer, true);
			
			updateBufferDisplay(bufArray, buffer, false);
		}
		
		return true;
	}
	
	/// <summary>
	/// The robbed slot is moved from global data into this scene and cleared, so it is taken only
	/// once. Sources are then added in order: adventure or challenge still buffer, adventure event
	/// buffer, enemy still buffer, endless tower stage effect, monster passives, rune circle and
	/// story still buffer. Each global ID is reset to NONE once used.
	/// </summary>
	void addStillBuffer()
	{
		GlobatData.gv().lastStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
		robbedGodGiftSlot = GlobatData.gv().gRobbedGodGiftSlot;
		GlobatData.gv().gRobbedGodGiftSlot = 0;
		
		
		// for adventure
		if(!GlobatData.gv().gChallengeCombatFlag)
		{
			if (GlobatData.gv().adventureStillBuffer != Rune.RuneGameList.RUNE_GEM_NONE)
			{	
				Debug.Log("add still buf " + GlobatData.gv().adventureStillBuffer);
				Buffer buffer = Buffer.setStillBufferParameter(GlobatData.gv().adventureStillBuffer, 1);
				
				bool added = false;
				if(Rune.runeIsDeBufferGroup(GlobatData.gv().adventureStillBuffer))
				{
					added = addBuffer(buffer, player.debuf);
				}
				else
				{
					added = addBuffer(buffer, player.buf);
				}
				
				// lastStillBuffer is recorded whether or not addBuffer accepted the buffer.
				GlobatData.gv().lastStillBuffer = GlobatData.gv().adventureStillBuffer;
				GlobatData.gv().adventureStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
				
				
				if(added)
				{
					// Whenever addBuffer returns true, check_DIR_Buffer is run here on the player
					// with flag true; addBuffer's append path doesn't run it itself.
					check_DIR_Buffer(buffer, player, true, true);
				}
			}
			if (GlobatData.gv().adventureEventBuffer != Rune.RuneGameList.RUNE_GEM_NONE)
			{	
				Debug.Log("add event buf " + GlobatData.gv().adventureEventBuffer);
				// The event buffer is built with setBufferParameter instead of
				// setStillBufferParameter, so it is a timed entry that can be evicted.
				Buffer buffer = Buffer.setBufferParameter(GlobatData.gv().adventureEventBuffer,
					1,
					false,
					null,
					GlobatData.crystalType.CRYSTAL_RED);

				
				bool added = false;
				if(Rune.runeIsDeBufferGroup(GlobatData.gv().adventureEventBuffer))
				{
					added = addBuffer(buffer, player.debuf);
				}
				else
				{
					added = addBuffer(buffer, player.buf);
				}
				
				GlobatData.gv().adventureEventBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
				
				
				if(added)
				{
					check_DIR_Buffer(buffer, player, true, true);
				}
			}
		}
		else
		{
			// In challenge combat only displacement is taken; any other adventureStillBuffer value
			// is neither added nor cleared here.
			if(GlobatData.gv().adventureStillBuffer == Rune.RuneGameList.RUNE_DEBUFFER_DIR_DISPLACEMENT)
			{	
				Debug.Log("add still buf " + GlobatData.gv().adventureStillBuffer);
				Buffer buffer = Buffer.setStillBufferParameter(GlobatData.gv().adventureStillBuffer, 1);
				
				bool added = false;
				if(Rune.runeIsDeBufferGroup(GlobatData.gv().adventureStillBuffer))
				{
					added = addBuffer(buffer, player.debuf);
				}
				else
				{
					added = addBuffer(buffer, player.buf);
				}
				
				GlobatData.gv().lastStillBuffer = GlobatData.gv().adventureStillBuffer;
				GlobatData.gv().adventureStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
				
				
				if(added)
				{
					check_DIR_Buffer(buffer, player, true, true);
				}
			}
		}
		
		if(enemy.stillBuffer != Rune.RuneGameList.RUNE_GEM_NONE)
		{	
			Debug.Log("add enemy still buf " + enemy.stillBuffer);
			Buffer buffer = Buffer.setStillBufferParameter(enemy.stillBuffer, enemy.stillBufferLv);
			
			bool added = false;
			// The enemy list is picked by numeric ID range: 4001 to 65534 go to debuf, 3001 to
			// 3999 to buf, and anything else, including 3000 and 4000, is logged and skipped.
			if((int)buffer.ID > 4000 && (int)buffer.ID < 65535)
			{
				added = addBuffer(buffer, enemy.debuf);
			}
			else if((int)buffer.ID > 3000 && (int)buffer.ID < 4000)
			{
				added = addBuffer(buffer, enemy.buf);
			}
			else
			{
				Debug.Log("Invalid enemy still buffer ID: " + buffer.ID);
			}
			
			if(added)
			{
				check_DIR_Buffer(buffer, enemy, false, true);
			}
		}

		// Endless Tower's buff 
		if(GlobatData.gv().isReturnFromEndlessTower)
		{
			Rune.RuneGameList stageEffect;
			int currentStage = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_STAGE);
			// this is for stage effect
			stageEffect = GlobatData.getDBEndlessTowerStageEffect(currentStage);
			if(stageEffect != Rune.RuneGameList.RUNE_GEM_NONE)
			{
				// this is for each floor
				int currentFloor = GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_CURRENT_FLOOR);
				// The stage picks the effect and the floor picks its level.
				Buffer buffer = Buffer.setStillBufferParameter(stageEffect,EndlessTower.getEndlessBufLv(stageEffect,currentFloor));
				bool added = false;
				// The stage effect is skipped if the enemy already holds that ID, so it is not
				// stacked or renewed.
				if(!Buffer.checkHasBuffer(enemy,buffer.ID))
				{
					if((int)buffer.ID > 4000 && (int)buffer.ID < 65535)
					{	
						added = addBuffer(buffer, enemy.debuf);
					}
					else if((int)buffer.ID > 3000 && (int)buffer.ID < 4000)
					{
						added = addBuffer(buffer, enemy.buf);
					}
					else
					{
						Debug.Log("Invalid enemy still buffer ID: " + buffer.ID);
					}
				}

				if(added)
				{
					check_DIR_Buffer(buffer, enemy, false, true);
				}
			}
		}

		// Enemy PASSIVE
		if(enemy.ID == Monster.MonsterList.MON133_ARCHELON)
		{
			// Monster passives and the rune circle buffer are added without a check_DIR_Buffer
			// call, and the result of addBuffer is ignored.
			Buffer buffer = Buffer.setStillBufferParameter(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CONFUSION, 1);
			addBuffer(buffer, enemy.debuf);
		}
		else if(enemy.ID == Monster.MonsterList.MON189_REAPER)
		{
			Buffer buffer = Buffer.setStillBufferParameter(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_PARASITIC_PLANT, 1);
			addBuffer(buffer, enemy.buf);
		}
		else if(enemy.ID == Monster.MonsterList.MON188_ENT)
		{
			Buffer buffer = Buffer.setStillBufferParameter(Rune.RuneGameList.RUNE_MON_BUFFER_BLK_TREANT_FORCE, 50);
			addBuffer(buffer, enemy.buf);
		}
		else if(enemy.ID == Monster.MonsterList.MON210_FOUL_FETUS)
		{
			Buffer buffer = Buffer.setStillBufferParameter(Rune.RuneGameList.RUNE_BUFFER_OTH_CRYING, 1);
			addBuffer(buffer, enemy.buf);
		}
		else if(enemy.ID == Monster.MonsterList.MON134_HELL_FLAME)
		{
			Buffer buffer = Buffer.setStillBufferParameter(Rune.RuneGameList.RUNE_BUFFER_OTH_FLICKER, 1);
			addBuffer(buffer, enemy.buf);
		}
		else if(enemy.ID == Monster.MonsterList.MON220_OPPRESSIVE_WYRM)
		{
			Buffer buffer = Buffer.setStillBufferParameter(
				Rune.RuneGameList.RUNE_MON_BUFFER_DIR_DRAGON_FEAR, 40);
			addBuffer(buffer, enemy.buf);
		}

		if(GlobatData.gv().isRuneCircleCombat)
		{
			Buffer buffer = Buffer.setStillBufferParameter(
				Rune.RuneGameList.RUNE_BUFFER_DUR_ALCHEMY_ENCHANTMENT, 1);
			addBuffer(buffer, enemy.buf);
		}



		// add storyStillBuffer for player
		if(GlobatData.gv().storyStillBuffer != Rune.RuneGameList.RUNE_GEM_NONE)
		{	
			Debug.Log("add story still buf " + GlobatData.gv().storyStillBuffer);
			Buffer buffer = Buffer.setStillBufferParameter(GlobatData.gv().storyStillBuffer, 1);
			
			bool added = false;
			if(Rune.runeIsDeBufferGroup(GlobatData.gv().storyStillBuffer))
			{
				added = addBuffer(buffer, player.debuf);
			}
			else
			{
				added = addBuffer(buffer, player.buf);
			}
			
			GlobatData.gv().storyStillBuffer = Rune.RuneGameList.RUNE_GEM_NONE;
			
			
			// The story buffer is applied like the adventure one, but lastStillBuffer is not
			// updated.
			if(added)
			{
				check_DIR_Buffer(buffer, player, true, true);
			}
		}
	}
	
	// this method will:
	//		1. add label to Container
	//		2. play pose animation
	//		3. play sound
	void displayAddBufferMessage(Rune.RuneGameList bufferID, bool targetIsPlayer, bool isBuffer)
	{
		// add message above buffer container
		Rune rune = Rune.getBaseRune(bufferID);
		// The rune's animation prefab is loaded to read its hitSound, soundOnly and hpChangeDelay.
		string path = "Animate/" + rune.animate_effect;
		GameObject animatePrefab = (GameObject)Resources.Load(path);
		UI2DSpriteAnimationOnce animation = animatePrefab.GetComponent<UI2DSpriteAnimationOnce>();
		GameObject container, bufferMessagePrefab;

		string labelPath = "BufferLabel/";
		if(isBuffer)
		{
			bufferMessagePrefab = (GameObject) Resources.Load(labelPath + "BufferMessageLabel");
		}
		else
		{
			bufferMessagePrefab = (GameObject) Resources.Load(labelPath + "DeBufferMessageLabel");
		}
		
		// Player buff and enemy debuff use the player sound field, while player debuff and enemy
		// buff use the enemy one. hitSound is used unless it is no_sound; failing that, when
		// soundOnly is set, the rune's soundName is parsed into the enum, and Enum.Parse throws if
		// no member has that name. The sound plays via Invoke after hpChangeDelay seconds.
		if(targetIsPlayer)
		{
			if(isBuffer)
			{
				buffer_snd_player = animation.hitSound;
				container = bufferContainer_PlayerBuffer;
				
				if(buffer_snd_player != audio_manager.RuneSoundList.no_sound)
				{
					Invoke("playBufferSound_Player", animation.hpChangeDelay);
				}
				else if(animation.soundOnly)
				{
					string soundName = Rune.getBaseRune(bufferID).soundName;
					Debug.Log("soundName = " + soundName);
					buffer_snd_player = (audio_manager.RuneSoundList)System.Enum.Parse(typeof(audio_manager.RuneSoundList), soundName);
					Invoke("playBufferSound_Player", animation.hpChangeDelay);
				}
			}
			else
			{
				buffer_snd_enemy = animation.hitSound;
				container = bufferContainer_PlayerDeBuffer;
				
				if(buffer_snd_enemy != audio_manager.RuneSoundList.no_sound)
				{
					Invoke("playBufferSound_Enemy", animation.hpChangeDelay);
				}
				else if(animation.soundOnly)
				{
					string soundName = Rune.getBaseRune(bufferID).soundName;
					Debug.Log("soundName = " + soundName);
					buffer_snd_enemy = (audio_manager.RuneSoundList)System.Enum.Parse(typeof(audio_manager.RuneSoundList), soundName);
					Invoke("playBufferSound_Enemy", animation.hpChangeDelay);
				}
			}
		}
		else
		{
			if(isBuffer)
			{
				buffer_snd_enemy = animation.hitSound;
				container = bufferContainer_EnemyBuffer;
				
				if(buffer_snd_enemy != audio_manager.RuneSoundList.no_sound)
				{
					Invoke("playBufferSound_Enemy", animation.hpChangeDelay);
				}
				else if(animation.soundOnly)
				{
					string soundName = Rune.getBaseRune(bufferID).soundName;
					Debug.Log("soundName = " + soundName);
					buffer_snd_enemy = (audio_manager.RuneSoundList)System.Enum.Parse(typeof(audio_manager.RuneSoundList), soundName);
					Invoke("playBufferSound_Enemy", animation.hpChangeDelay);
				}
			}
			else
			{
				buffer_snd_player = animation.hitSound;
				container = bufferContainer_EnemyDeBuffer;
				
				if(buffer_snd_player != audio_manager.RuneSoundList.no_sound)
				{
					Invoke("playBufferSound_Player", animation.hpChangeDelay);
				}
				else if(animation.soundOnly)
				{
					string soundName = Rune.getBaseRune(bufferID).soundName;
					Debug.Log("soundName = " + soundName);
					buffer_snd_player = (audio_manager.RuneSoundList)System.Enum.Parse(typeof(audio_manager.RuneSoundList), soundName);
					Invoke("playBufferSound_Player", animation.hpChangeDelay);
				}
			}
		}
		
		// Labels are staggered by two seconds per existing child: with two labels already shown,
		// the new one appears after 4 seconds; an empty container gets its label at once.
		if(container.transform.childCount > 0)
		{
			StartCoroutine(addBufferMessage(container, 
			                                bufferMessagePrefab, 
			                                Rune.getBaseRune(bufferID).name, 
			                                container.transform.childCount * 2));
		}
		else
		{
			GameObject tmp = NGUITools.AddChild(container, bufferMessagePrefab);
			tmp.GetComponent<UILabel>().text = Rune.getBaseRune(bufferID).name;
		}
	}

	/// <summary>
	/// Coroutine behind the staggered labels: waits, then adds the label under the container.
	/// </summary>
	IEnumerator addBufferMessage(GameObject container, GameObject labelToAdd, string name, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);

		GameObject labelAdded = NGUITools.AddChild(container, labelToAdd);
		labelAdded.GetComponent<UILabel>().text = name;
	}
	
	/// <summary>
	/// Lets a caller schedule removeBuffer after a delay.
	/// </summary>
	IEnumerator removeBufferDelay(Rune.RuneGameList ID, Player target, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		
		removeBuffer(ID, target);
	}
	
	/// <summary>
	/// The list is chosen by the ID's group and the target; any target that isn't the player uses
	/// the enemy's lists. No check_DIR_Buffer call is made here.
	/// </summary>
	public void removeBuffer(Rune.RuneGameList ID, Player target)
	{
		Buffer buffer = null;
		List<Buffer> bufList = null;

		if(Rune.runeIsBufferGroup(ID))
		{
			if(target == player)
			{
				bufList = player.buf;
			}
			else
			{
				bufList = enemy.buf;
			}
		}
		else if(Rune.runeIsDeBufferGroup(ID))
		{
			if(target == player)
			{
				bufList = player.debuf;
			}
			else
			{
				bufList = enemy.debuf;
			}
		}
		else
		{
			Debug.LogError("removeBuffer: Invalid ID: " + ID);
			return;
		}

		foreach(Buffer buf in bufList)
		{
			if(buf.ID == ID)
			{
				buffer = buf;
				break;
			}
		}
		bufList.Remove(buffer);
		
		// The button holding the ID is cleared before the redraw, and isRemove makes the redraw
		// reassign every button from the list.
		GameObject[] bufferBtns = getBtnArrayByBufList(bufList);
		foreach(GameObject btn in bufferBtns)
		{
			pressBufferBtn script = btn.GetComponent<pressBufferBtn>();
			if(script.buf != null && script.buf.ID == ID)
			{
				script.buf = null;
				break;
			}
		}
		if(buffer != null)
		{
			// Removing block charge also zeroes its accumulated damage.
			if(buffer.ID == Rune.RuneGameList.RUNE_BUFFER_OTH_BLOCK_CHARGE)
			{
				gBlockChargeDamage = 0;
			}
		    updateBufferDisplay(bufList, buffer, true);
		}
	}
	
	/// <summary>
	/// Edits the Buffer referenced by the matching button, which updateBufferDisplay points at the
	/// list entry. A negative duration shortens TotalDuration, clamped at 0: with Total 5, Current
	/// 2 and duration -1, Total becomes 4 and the label shows 2. With resetDuration, duration is
	/// ignored, CurrentDuration restarts at 0 and the label shows the whole total; the int cast
	/// drops fractions.
	/// </summary>
	public void adjustBufferDuration(Player target, Rune.RuneGameList ID, float duration, bool resetDuration = false)
	{
		List<Buffer> bufList = null;
		
		if(Rune.runeIsBufferGroup(ID))
		{
			if(target == player)
			{
				bufList = player.buf;
			}
			else
			{
				bufList = enemy.buf;
			}
		}
		else if(Rune.runeIsDeBufferGroup(ID))
		{
			if(target == player)
			{
				bufList = player.debuf;
			}
			else
			{
				bufList = enemy.debuf;
			}
		}
		else
		{
			return;
		}
		
		GameObject[] bufferBtns = getBtnArrayByBufList(bufList);
		foreach(GameObject btn in bufferBtns)
		{
			UILabel lb = btn.transform.FindChild("Label_countDown").GetComponent<UILabel>();
			pressBufferBtn script = btn.GetComponent<pressBufferBtn>();
			if(script.buf != null &&
				script.buf.ID == ID)
			{
				if(!resetDuration)
				{
					script.buf.TotalDuration += duration;
					if(script.buf.TotalDuration < 0)
					{
						script.buf.TotalDuration = 0;
					}
					int d = (int)(script.buf.TotalDuration - script.buf.CurrentDuration);
					lb.text = d.ToString();
				}
				else
				{
					script.buf.CurrentDuration = 0;
					int d = (int)script.buf.TotalDuration;
					lb.text = d.ToString();
				}
				break;
			}
		}
	}
	
	void updateBufferDisplay(List<Buffer> bufList, Buffer modifiedBuf, bool isRemove)
	{
		// Skipped once combat has finished.
		if(combatFinish)
		{	
			return;
		}
		
		GameObject[] bufferBtns = getBtnArrayByBufList(bufList);
		if(bufferBtns == null)
		{
			return;
		}
		
		// All buttons are hidden, then one per entry is shown in list order; the button array must
		// have at least as many buttons as the list has entries.
		foreach(GameObject btn in bufferBtns)
		{
			btn.SetActive(false);
		}

		// refresh
		int index = 0;
		foreach(Buffer buf in bufList)
		{	
			GameObject btn = bufferBtns[index];
				
			index++;
			
			UITexture tex = btn.transform.FindChild("Texture_Icon").GetComponent<UITexture>();
			UISprite sp = btn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
			UILabel lb = btn.transform.FindChild("Label_countDown").GetComponent<UILabel>();
			pressBufferBtn script = btn.GetComponent<pressBufferBtn>();
			TweenAlpha ta = btn.GetComponent<TweenAlpha>();
			
			btn.SetActive(true);
			// When not removing, a button already holding the modified ID takes the new object,
			// restarts its fade and countdown, and skips the redraw below. A button holding
			// another ID than its entry is reassigned. One holding the same ID keeps its reference
			// but is still redrawn. On removal every button is reassigned.
			if(script.buf != null
				&& !isRemove)
			{
				if(script.buf.ID == modifiedBuf.ID)	// if modified buffer is the actual press btn
				{
					script.buf = modifiedBuf;
					script.bufList = bufList;
					ta.ResetToBeginning();
					ta.PlayForward();
					script.coolDownCount();
					continue;
				}
				else if(script.buf.ID != buf.ID)
				{
					ta.ResetToBeginning();
					ta.PlayForward();
					script.buf = buf;
					script.bufList = bufList;
				}
			}
			else	// if not
			{
				ta.ResetToBeginning();
				ta.PlayForward();
				script.buf = buf;
				script.bufList = bufList;
			}
			
			// setup texture
			string texPath = GlobatData.getRunePressedImage(buf.ID);
			// Still entries use the plain rune image and the collect image; timed ones use the
			// pressed and cooldown images.
			if(buf.isStillBuffer)
			{
				texPath = GlobatData.getRuneImage(buf.ID);
			}
			Texture2D tex2D = (Texture2D) Resources.Load(texPath, typeof(Texture2D));
			tex.mainTexture = tex2D;
			
			// setup sprite
			string spPath = GlobatData.getRuneCoolDownImage(buf.ID);
			if(buf.isStillBuffer)
			{
				spPath = GlobatData.getRuneCollectImage(buf.ID);
			}
			Texture2D sp2D = (Texture2D) Resources.Load(spPath, typeof(Texture2D));
			Texture2D[] texts = { sp2D };
			// Each redraw packs the single cooldown image into a new 256 by 256 atlas and
			// material. The previous material is destroyed only if it is in
			// createdBufferMaterials, so a material this code didn't create is left alone.
			Material oldMat = sp.atlas.spriteMaterial;
			if(oldMat != null && createdBufferMaterials.Remove(oldMat))
			{
				Destroy(oldMat.mainTexture);
				Destroy(oldMat);
			}
			Texture2D atlas = new Texture2D(256, 256);
			atlas.PackTextures(texts, 1, 256);
			Material mat = new Material(Shader.Find("Unlit/Transparent Colored"));
			mat.mainTexture = atlas;
			sp.atlas.spriteMaterial = mat;
			createdBufferMaterials.Add(mat);
			
			// Still entries show a full sprite scaled to 0.8; timed entries start at zero fill,
			// which coolDownCount then drives.
			if(buf.isStillBuffer)
			{
				sp.fillAmount = 1;
				sp.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			else
			{
				sp.transform.localScale = new Vector3(1, 1, 1);
				sp.fillAmount = 0;
			}
			
			lb.text = buf.CurrentDuration.ToString();
			
			script.coolDownCount();
			
			// For the player's still entries, the sprite is hidden when its path contains "runeS_"
			// and shown otherwise; enemy still entries keep the sprite's current active state.
			if(buf.isStillBuffer)
			{
				if(bufList == player.buf || bufList == player.debuf)
				{
					if(spPath.Contains("runeS_"))
					{
						sp.gameObject.SetActive(!buf.isStillBuffer);
					}
					else
					{	
						sp.gameObject.SetActive(true);
					}
				}
			}
			else
			{
				sp.gameObject.SetActive(true);
			}

			// Still entries have no countdown, so their label is hidden.
			lb.gameObject.SetActive(!buf.isStillBuffer);
		}
	}
	
	/// <summary>
	/// Materials made by updateBufferDisplay, so that only these get destroyed when a sprite is
	/// redrawn.
	/// </summary>
	private HashSet<Material> createdBufferMaterials = new HashSet<Material>();
	
	/// <summary>
	/// Matches by reference against the four list fields; any other list logs an error and yields
	/// null.
	/// </summary>
	GameObject[] getBtnArrayByBufList(List<Buffer> bufList)
	{
		GameObject[] bufferBtns = null;
		
		if(bufList == enemyBuffer)
		{
			bufferBtns = enemyBufferBtns;
		}
		else if(bufList == enemyDeBuffer)
		{
			bufferBtns = enemyDeBufferBtns;
		}
		else if(bufList == playerBuffer)
		{
			bufferBtns = playerBufferBtns;
		}
		else if(bufList == playerDeBuffer)
		{
			bufferBtns = playerDeBufferBtns;
		}
		else
		{
			Debug.LogError("updateBufferDisplay: Invalid bufList");
			return null;
		}

		return bufferBtns;
	}
	
	// This function is for normal adventure to check give monster collect or not
	// Return:
	//	true	: give monster collect
	//	flase	: can not monster collect
	bool checkGiveMonsterCollect(Monster.MonsterList eID)
	{
		// Any ID other than these five returns true.
		if(eID == Monster.MonsterList.MON270_CLONE_AJORAH
		   || eID == Monster.MonsterList.MON271_GADRA
		   || eID == Monster.MonsterList.MON272_PAZZ
		   || eID == Monster.MonsterList.MON273_WARRE
		   || eID == Monster.MonsterList.MON274_SHAR)

		{
			return false;
		}
		return true;
	}
}
