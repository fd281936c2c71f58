/*
 * Spawns, updates and removes the visual and gameplay side effects of special runes during combat:
 * parasites, devour, totems, shields, death rays, goblin rockets, screen mirroring and the
 * earthquake. Most effects load a prefab through Resources.Load and add it under gRoot or a button
 * with NGUITools.AddChild, keeping the instance in a field or list so a later Remove or check
 * method can find it. Several monster effects share the ParasiticMon field and the sflg_Parasitic
 * flag: each Add method sets the flag and its matching Remove coroutine clears it after its tweens
 * have run. Removal is staged with coroutines, so a Remove method returns at once while its
 * cleanup finishes over the next few seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour {

	/// <summary>
	/// The attach warning is shown only while checkWarningIsDisplayed reports it has not been
	/// shown. sflg_Parasitic is set even when no skill button is active, in which case nothing is
	/// spawned.
	/// </summary>
	private void AddAttachEffect(int damage)
	{
		if(checkWarningIsDisplayed(Rune.RuneGameList.RUNE_ATTACK_OTH_ATTACH) == false)
		{
				displayWarningMessage(Localization.Get("Combat_MessageAttach"));
		}

		sflg_Parasitic = true;

		// Only buttons active in the hierarchy can host the effect, so hidden skill slots are
		// never chosen.
		List<GameObject> activeButtons = new List<GameObject>();
		foreach(GameObject btn in skillButtons)
		{
				if(btn.activeInHierarchy)
				{
						activeButtons.Add(btn);
				}
		}

		if(activeButtons.Count > 0)
		{
				string particleName = "Screen_Combat/runeEffect/Panel_runeEffect_Attach";
				GameObject particleObj = (GameObject)Resources.Load(particleName);
				if(particleObj != null)
				{
						// The random index is drawn between 0 and Count-1 of the active buttons,
						// and that button's playerSkill is handed to the tip effect together with
						// the damage and the monster's current texture.
						GameObject oParent = activeButtons[GlobatData.rndValue(0,activeButtons.Count-1)];
						AttachedObj = NGUITools.AddChild(oParent,particleObj);
						AttachedObj.GetComponent<runeEffect_tipAttach>().setImage((Texture2D)monsterBreathImage.mainTexture);
						AttachedObj.GetComponent<runeEffect_tipAttach>().damage = damage;
						AttachedObj.GetComponent<runeEffect_tipAttach>().playerSkill = oParent.GetComponent<pressSkillBtn>().playerSkill;
				}

				particleName = "Screen_Combat/runeEffect/Container_runeEffect_AttachMon";
				particleObj = (GameObject)Resources.Load(particleName);
				AttachedMon = NGUITools.AddChild(gRoot,particleObj);
				// Both the scale and the TweenScale start value copy the monster image's scale, so
				// the container's tween begins from the size the monster is drawn at.
				AttachedMon.transform.localScale = monsterBreathImage.transform.localScale;
				AttachedMon.GetComponent<TweenScale>().from = monsterBreathImage.transform.localScale;
		}
	}

	/// <summary>
	/// The tip effect on the skill button is destroyed at once, while the monster-side container is
	/// faded out by RemoveAttachEffectSub.
	/// </summary>
	public void RemoveAttachEffect()
	{
			AttachedObj.GetComponent<runeEffect_tipAttach>().destroyMySelf();
			AttachedObj = null;
			StartCoroutine(RemoveAttachEffectSub());
	}

	/// <summary>
	/// Reverses the container's alpha, scale and position tweens and destroys it after 0.5 seconds,
	/// matching the wait below. Only after that wait is the monster drawn fully opaque again and
	/// sflg_Parasitic cleared.
	/// </summary>
	IEnumerator RemoveAttachEffectSub()
	{
		if(AttachedMon != null)
		{		
				AttachedMon.GetComponent<TweenAlpha>().PlayReverse();
				AttachedMon.GetComponent<TweenScale>().PlayReverse();
				AttachedMon.GetComponent<TweenPosition>().PlayReverse();
				Object.DestroyObject(AttachedMon,0.5f);  
				AttachedMon = null;
		}

		yield return new WaitForSeconds(0.5f);
		//when remove the skill disable effect.
		monsterImage.GetComponent<UITexture>().alpha = 1;
		
		sflg_Parasitic = false;
	}

	public void RemoveParasiticEffect()
	{
		StartCoroutine(RemoveParasiticEffectSub());
	}
	
	/// <summary>
	/// Fades out ParasiticMon, then finds the parasite effect on the QTE button stored in
	/// ParasiticBtn by its instance name, since the button reference is the only handle kept. After
	/// 0.5 seconds the monster's alpha is reset to 1; unlike the attach removal, sflg_Parasitic is
	/// not cleared here.
	/// </summary>
	IEnumerator RemoveParasiticEffectSub()
	{	 if(ParasiticMon != null)
		 {	
		 		ParasiticMon.GetComponent<TweenAlpha>().PlayReverse();
				ParasiticMon.GetComponent<TweenScale>().PlayReverse();	 
				Object.DestroyObject(ParasiticMon,0.5f);  
				ParasiticMon = null;
		 }

		if (ParasiticBtn != null) 
		{
				// Unity names instantiated prefabs with a "(Clone)" suffix, which is why the
				// lookup uses that exact child name.
				Transform effectObj = ParasiticBtn.transform.FindChild("Panel_runeEffect_Parasitic(Clone)");	
				ParasiticBtn = null; 
		
				if (effectObj != null) 
				{
					  Transform effectDestory = effectObj.FindChild("Particle_blackFog");
					  effectDestory.GetComponent<ParticleSystem>().Play();
					  TweenAlpha t = effectObj.GetComponent<TweenAlpha>();
					  t.PlayReverse();
					  // The effect object lives exactly as long as its reversed alpha tween, so
					  // the black fog particle plays while it fades.
					  Object.DestroyObject(effectObj.gameObject,t.duration);
				}
		}
		yield return new WaitForSeconds(0.5f);
		//when remove the skill disable effect.
		monsterImage.GetComponent<UITexture>().alpha = 1;


		
	}

	/// <summary>
	/// The warning is guarded by displayedParasiticWarning, a flag AddDevourEffect shares, so
	/// whichever of the two runs first suppresses the other's warning. The host is a random QTE
	/// button, stored in ParasiticBtn so RemoveParasiticEffectSub can later find the effect on it.
	/// </summary>
	private void AddParasiticEffect(int damage , int endDamage)
	{	
		if(displayedParasiticWarning == false)
		{
				displayedParasiticWarning = true;
				displayWarningMessage(Localization.Get("Combat_MessageParasitic"));
		}
		
		sflg_Parasitic = true;
	
		GameObject oParent = qteButtons[GlobatData.rndValue(0,qteButtons.Length-1)];
		ParasiticBtn = oParent;

		string particleName = "Screen_Combat/runeEffect/Panel_runeEffect_Parasitic";
		GameObject particleObj = (GameObject)Resources.Load(particleName);
		GameObject parasiticObj = NGUITools.AddChild(oParent,particleObj);
		// The component receives both the recurring damage and the final damage; parasiticDamage
		// and parasiticEndDamage below turn such values into hits on the player.
		parasiticObj.GetComponent<runeEffect_Parasitic>().damageValue =  damage;
		parasiticObj.GetComponent<runeEffect_Parasitic>().endDamageValue = endDamage;


		particleName = "Screen_Combat/runeEffect/Container_runeEffect_ParasiticMon";
		// MON183_ADULT_PARASITE gets its own monster-side container prefab; every other enemy uses
		// the default one.
		if(enemy.ID == Monster.MonsterList.MON183_ADULT_PARASITE)
		{
				particleName = "Screen_Combat/runeEffect/Container_runeEffect_ParasiticMonAudlt";
		}
		particleObj = (GameObject)Resources.Load(particleName);
		ParasiticMon = NGUITools.AddChild(gRoot,particleObj);
	}

	/// <summary>
	/// Applies the damage to the player with a temporary skill built from the parasitic rune at
	/// level 1, so the hit is attributed to that rune.
	/// </summary>
	public void parasiticDamage(int damage)
	{	
		damageTarget(true,player,(uint)damage,Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_PARASITIC,1),null);
	}
	/// <summary>
	/// Clears sflg_Parasitic before the hit, then adds sound, a big shake and a floating message,
	/// and applies the same rune-attributed damage as parasiticDamage.
	/// </summary>
	public void parasiticEndDamage(int damage)
	{	sflg_Parasitic = false;
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_DiseasesClaw);
		ShakeBig();
		displayFloatingMessage(Localization.Get("Combat_MessageParasiticRemove"));
		damageTarget(true,player,(uint)damage,Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_PARASITIC,1),null);
	}

	/// <summary>
	/// MON262_VARIED_TIKUI uses the Lv2 panel. The instance is stored in ParasiticMon, so it
	/// replaces any reference another effect left there.
	/// </summary>
	private void AddMonHundredFistEffect()
	{
		sflg_Parasitic = true;

		string particleName = "Screen_Combat/runeEffect/Panel_HundredFist";
		if(enemy.ID == Monster.MonsterList.MON262_VARIED_TIKUI)
		{
				particleName = "Screen_Combat/runeEffect/Panel_HundredFist_Lv2";
		}

		GameObject particleObj = (GameObject)Resources.Load(particleName);
		ParasiticMon = NGUITools.AddChild(gRoot,particleObj);
	}

	public void RemoveMonHundredFistEffect()
	{
		StartCoroutine(RemoveMonHundredFistEffectSub());
	}
	
	/// <summary>
	/// The panel is destroyed after 8 seconds, while the flag is cleared after the two 2-second
	/// waits, about 4 seconds in. The monster's alpha tween is reversed between those waits.
	/// </summary>
	IEnumerator RemoveMonHundredFistEffectSub()
	{	 if(ParasiticMon != null)
		 {	
			  Object.DestroyObject(ParasiticMon,8.0f);  
			  ParasiticMon = null;
		 }
		yield return new WaitForSeconds(2.0f);
		monsterImage.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(2.0f);
		sflg_Parasitic = false;
	}

	private void AddMonRuneSlashEffect()
	{
		sflg_Parasitic = true;
		
		string particleName = "Screen_Combat/runeEffect/Panel_MonRuneSlash";
		GameObject particleObj = (GameObject)Resources.Load(particleName);
		ParasiticMon = NGUITools.AddChild(gRoot,particleObj);
	}
	
	public void RemoveMonRuneSlashEffect()
	{
		StartCoroutine(RemoveMonRuneSlashEffectSub());
	}
	
	/// <summary>
	/// Only waits and reverses the monster's alpha tween; sflg_Parasitic stays set for about 3
	/// seconds in total.
	/// </summary>
	IEnumerator RemoveMonRuneSlashEffectSub()
	{	 
		yield return new WaitForSeconds(1.0f);
		monsterImage.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(2.0f);
		sflg_Parasitic = false;
	}

	/// <summary>
	/// Each totem is added to totemAry and drawn one depth above the monster image so it sits in
	/// front of it.
	/// </summary>
	private void AddTotem()
	{
			
			string particleName = "Screen_Combat/runeEffect/Totem/combatEffect_totem";
			GameObject particleObj = (GameObject)Resources.Load(particleName);
			GameObject totemObj = NGUITools.AddChild(gRoot,particleObj);
			totemAry.Add(totemObj.GetComponent<runeEffect_totem>());
			totemAry[totemAry.Count-1].setupTotmeColor();
			totemObj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1 ;
			
	}

	private void checkTotemColor(int nColor)
	{
			// Totems to remove are gathered first, because removing from totemAry inside its own
			// foreach would throw an InvalidOperationException.
			List<runeEffect_totem> removeTotem = new List<runeEffect_totem>();
			foreach(runeEffect_totem a in totemAry)
			{
				bool bChecked = false;
				// Only totems whose myColorNumber equals the given colour are damaged; damageTotem
				// returning true marks one for removal.
				if((int)nColor == a.myColorNumber)
				{
					bChecked = a.damageTotem();
				}
				
				
				if(bChecked == true)
				{
						removeTotem.Add(a);
				}

			}
			// Every totem that reported true in this pass is removed from the list.
			foreach(runeEffect_totem r in removeTotem)
			{
				totemAry.Remove(r);
			}
	}

	/// <summary>
	/// Each of the six colour abilities of the skill is tested on its own against
	/// neededImbueNumber, so one skill can break several colours. For example, with
	/// neededImbueNumber 3, a skill with ability_red 4, ability_blue 3 and ability_green 2 breaks
	/// red and blue only.
	/// </summary>
	private void checkCrystalShieldBreak(Skill cpSkill)
	{
		if(crystalShieldObject != null)
		{

					if(cpSkill.ability_red >= crystalShieldObject.neededImbueNumber)
					{
							crystalShieldObject.destoryShield(GlobatData.crystalType.CRYSTAL_RED);
					}
					if(cpSkill.ability_green >= crystalShieldObject.neededImbueNumber)
					{
							crystalShieldObject.destoryShield(GlobatData.crystalType.CRYSTAL_GREEN);
					}
					if(cpSkill.ability_purple >= crystalShieldObject.neededImbueNumber)
					{
						crystalShieldObject.destoryShield(GlobatData.crystalType.CRYSTAL_PURPLE);
					}
					if(cpSkill.ability_white >= crystalShieldObject.neededImbueNumber)
					{
						crystalShieldObject.destoryShield(GlobatData.crystalType.CRYSTAL_WHITE);
					}
					if(cpSkill.ability_yellow >= crystalShieldObject.neededImbueNumber)
					{
						crystalShieldObject.destoryShield(GlobatData.crystalType.CRYSTAL_YELLOW);
					}
					if(cpSkill.ability_blue >= crystalShieldObject.neededImbueNumber)
					{
						crystalShieldObject.destoryShield(GlobatData.crystalType.CRYSTAL_BLUE);
					}

					// Once the shield reports no damage reduction left, it is destroyed after 2
					// seconds and the field is cleared, so later checks skip it.
					if(crystalShieldObject.getReduceDamagePercent() == 0)
					{ 
							Object.Destroy(crystalShieldObject.gameObject,2.0f);
							crystalShieldObject = null;
					}
		}
	}

	/// <summary>
	/// Only one crystal shield is tracked. An existing one is scheduled for destruction after 2
	/// seconds and the field is replaced by the new instance.
	/// </summary>
	private void AddCrystalShield(float neededImbueNumber,float reduceDamage)
	{

			if(crystalShieldObject != null)
			{
				Object.Destroy(crystalShieldObject.gameObject,2.0f);
				crystalShieldObject = null;
			}

			string particleName = "Screen_Combat/runeEffect/runeEffect_crystalShield";
			GameObject particleObj = (GameObject)Resources.Load(particleName);
			GameObject shieldObj = NGUITools.AddChild(gRoot,particleObj);
			crystalShieldObject = shieldObj.GetComponent<runeEffect_crystalShield>();
			crystalShieldObject.reduceDamage = reduceDamage;
			crystalShieldObject.neededImbueNumber = neededImbueNumber;
			
	}

	/// <summary>
	/// Coroutine that spawns five ice shields 0.5 seconds apart, about 2.5 seconds in all. Each is
	/// added to iceShieldAry with the same reduceDamage and drawn just above the monster image.
	/// </summary>
	private IEnumerator AddIceShield(int reduceDamage)
	{
		string particleName = "Screen_Combat/runeEffect/runeEffect_iceShield";
		for(int n=0;n<5;n++)
		{
				GameObject resourceObj = (GameObject)Resources.Load(particleName);
				GameObject objForLoaction = NGUITools.AddChild(gRoot,resourceObj);
				
				runeEffect_iceShield scripttoAdd = objForLoaction.GetComponent<runeEffect_iceShield>();
				scripttoAdd.reduceDamage = reduceDamage;
				iceShieldAry.Add(scripttoAdd);
				objForLoaction.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
				yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Works like AddTotem, but also sets the heal amount, the break probability and a reference
	/// back to this controller before the colour is set up.
	/// </summary>
	private void AddHealTotem(uint healValue,float brokenProb)
	{
			
			string particleName = "Screen_Combat/runeEffect/Totem/combatEffect_totemHeal";
			GameObject particleObj = (GameObject)Resources.Load(particleName);
			GameObject totemObj = NGUITools.AddChild(gRoot,particleObj);
			totemHealAry.Add(totemObj.GetComponent<runeEffect_totemHeal>());
			totemHealAry[totemHealAry.Count-1].healNumber = healValue;
			totemHealAry[totemHealAry.Count-1].destroyProb = brokenProb;
			totemHealAry[totemHealAry.Count-1].controlScript = this;
			totemHealAry[totemHealAry.Count-1].setupTotmeColor();
			totemObj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1 ;
			
	}

	/// <summary>
	/// Uses the same two-pass removal as checkTotemColor, so totemHealAry is not changed while it
	/// is being enumerated.
	/// </summary>
	private void checkHealTotemColor(int nColor)
	{
		List<runeEffect_totemHeal> toBeRemoved = new List<runeEffect_totemHeal>();
		foreach(runeEffect_totemHeal a in totemHealAry)
		{
			bool bChecked = false;
			if((int)nColor == a.myColorNumber)
			{
					bChecked = a.damageTotem();
			}
			
			
			if(bChecked == true)
			{
					toBeRemoved.Add(a);
			}
			
		}
		if(toBeRemoved.Count > 0)
		{
			foreach(runeEffect_totemHeal c in toBeRemoved)
			{
					totemHealAry.Remove(c);
			}
		}

	}


	/// <summary>
	/// Always heals the player by healValue. If the enemy carries the resentment buffer, the enemy
	/// also loses the same amount.
	/// </summary>
	public void activeHealTotem(uint healValue)
	{
		healTarget(player,healValue,null);

		//monster recive resentment,this will not affect monster by healing buffer
		if(Buffer.checkHasBuffer(this.enemy,Rune.RuneGameList.RUNE_BUFFER_OTH_RESENTMENT) == true)
		{
					displayFloatingMessage(Localization.Get("Combat_MessageResentment"));
					// The monster's opacity follows its remaining hp ratio after the loss, with
					// 0.24 as the floor. With hp 500 of 1000 and a heal of 100, alpha becomes 0.4;
					// with hp 200 it would be 0.1, raised to 0.24.
					float percent = (enemy.hp - (float)healValue)/enemy.maxHp;
					if(percent < 0.24f)
					{
						percent = 0.24f;
					}
						monsterImage.GetComponent<UITexture>().alpha = percent;
						this.setEnemyHP(-healValue);
		}
	}

	public void RemoveDevourEffect()
	{
		StartCoroutine(RemoveDevourEffectSub());
	}

	
	/// <summary>
	/// The devourer's smoke particle is read before the 2.5-second wait, because ParasiticMon is
	/// cleared after it. The panel outlives the smoke by 2 seconds. If no panel exists, only the
	/// 0.25-second wait and the alpha reversal run before the flag is cleared.
	/// </summary>
	IEnumerator RemoveDevourEffectSub()
	{	
				if(ParasiticMon != null)
				{	
						ParticleSystem smokeEffect = ParasiticMon.GetComponent<devourerPanel>().startEndEffect;
						yield return new WaitForSeconds(2.5f);
						smokeEffect.Play();
						audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_rockBlade);
						Object.DestroyObject(ParasiticMon,smokeEffect.duration+2);  
						ParasiticMon = null;
				}
				yield return new WaitForSeconds(0.25f);
				monsterImage.GetComponent<TweenAlpha>().PlayReverse();

		 		sflg_Parasitic = false;

	}

	/// <summary>
	/// Passes false as the first damageTarget argument, unlike parasiticDamage, and attributes the
	/// hit to the devour rune at level 1.
	/// </summary>
	public void devourDamage(int damage)
	{
		ShakeSmall();
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_bite);
		damageTarget(false,player,(uint)damage,Skill.composeTempSkill(Rune.RuneGameList.RUNE_MON_ATTACK_OTH_DEVOUR,1),null);
	}

	/// <summary>
	/// Shares displayedParasiticWarning with AddParasiticEffect. The panel gets the damage and the
	/// time interval, and is kept in ParasiticMon for RemoveDevourEffectSub.
	/// </summary>
	private void AddDevourEffect(int damage , float interval)
	{	
		if(displayedParasiticWarning == false)
		{
			displayedParasiticWarning = true;
			displayWarningMessage(Localization.Get("Combat_MessageDevour"));
		}
		
		sflg_Parasitic = true;
		string particleName = "Screen_Combat/runeEffect/Devourer/Panel_Devourer";
		GameObject particleObj = (GameObject)Resources.Load(particleName);
		ParasiticMon = NGUITools.AddChild(gRoot,particleObj);
		ParasiticMon.GetComponent<devourerPanel>().damageValue = damage;
		ParasiticMon.GetComponent<devourerPanel>().timeInterval = interval;

	}

	/// <summary>
	/// Handles the goblin rocket rune from either side. For a player caster, a pending monster
	/// skill whose first rune is the goblin rocket is cancelled and its damage turned back on the
	/// enemy. For a monster caster, the player's combo with that rune is cut short and the damage
	/// hits the player.
	/// </summary>
	private void goblinRocketCheck(bool casterIsPlayer)
	{
		string dispMsg= Localization.Get("Combat_MessageGoblinRocket");
		string particle = "Particle/Particle_Explosion";

		if(casterIsPlayer)
		{
			if(monsterSkillAction && (currentMonsterSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_GOBLIN_ROCKET))
			{
						// Putting the cooldown at its full total and setting
						// monsterSkillAlreadyApply keeps the cancelled monster skill from firing
						// this turn.
						currentMonsterSkill.coolDownCurrent = currentMonsterSkill.coolDownTotal;
						monsterSkillAlreadyApply = true;
						clearSkillIcon();
						monsterSkillBtn.SetActive(false);

						Rune rune = Rune.getEnhancedRune(currentMonsterSkill.r1,currentMonsterSkill.r1Lv);
						// The damage dealt is the enhanced rune's probability value cast to uint,
						// taken at the skill's r1Lv.
						damageTarget(true,enemy,(uint)rune.probability,currentMonsterSkill,null);
						dispMsg = dispMsg.Replace("{runename}",rune.name);
						displayFloatingMessage(dispMsg);
						
						StartCoroutine(addParticleDelay(particle,monsterContainer,0.1f));	
						audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_goblin_mine);
			}
		}
		else
		{
			if(duringCombo && (currentPlayerSkill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_GOBLIN_ROCKET))
			{

					Rune rune = Rune.getEnhancedRune(currentPlayerSkill.r1,currentPlayerSkill.r1Lv);
					damageTarget(true,player,(uint)rune.probability,currentPlayerSkill,null);
					dispMsg = dispMsg.Replace("{runename}",rune.name);
					displayNormalMessage(dispMsg);
					
					StartCoroutine(addParticleDelay(particle,playerBufferContainer,0.1f));	
					audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_goblin_mine);

					// This branch ends the combo and restores the normal skill state: the skill
					// buttons return, QTE buttons are disabled, the critical icon is hidden and
					// the rune is recorded in LastSkillIDForSpellPiercing.
					setDuringCombo(false);
					displaySkillBtn();
					Rune.RuneGameList skillID = currentPlayerSkill.r1;
					LastSkillIDForSpellPiercing = skillID;

					if(criticalIcon.transform.gameObject.activeSelf)
					{
								criticalIcon.transform.gameObject.SetActive(false);
					}
					disableQteButton();
					enableSkillButton();

					// The skill's cooldown starts at its full total, the same as if it had been
					// used normally.
					currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;
					currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;
					UITexture oIcon = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
					pressSkillBtn oScript = currentSkillBtn.GetComponent<pressSkillBtn>();
					oIcon.color = Color.gray;

					UISprite oSprite = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
					string runeImage_cd = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1); 
					Texture2D image_cd = (Texture2D)Resources.Load(runeImage_cd, typeof(Texture2D));
					Texture2D[] soucre_cd = { image_cd};
					// Builds a 256x256 texture from the rune's cooldown image with PackTextures,
					// wraps it in a new unlit transparent material and assigns it to the cooldown
					// sprite's atlas before coolDownCount starts.
					Texture2D target_cd = new Texture2D(256, 256);
					target_cd.PackTextures(soucre_cd, 1, 256);
					Material mat_cd = new Material(Shader.Find("Unlit/Transparent Colored")); 
					mat_cd.mainTexture = target_cd;
					
					oSprite.atlas.spriteMaterial =  mat_cd;
					oScript.coolDownCount();
			}
		}
	}


	/// <summary>
	/// Spawns between one and three death rays, each after a 1-second delay.
	/// </summary>
	public IEnumerator addDeathRayBurns(int damageInterval , int damageValue)
	{
		int number = GlobatData.rndValue(1,3);
		for(int n=0;n<number;n++)
		{
				//delay for ray start transform.
				yield return new WaitForSeconds(1.0f);
				addDeathRayBurn(damageInterval,damageValue);
		}
	}

	/// <summary>
	/// The death burn warning appears only once, guarded by displayedDeathBurn. Each ray object is
	/// given its own interval and damage value.
	/// </summary>
	private void addDeathRayBurn(int damageInterval , int damageValue)
	{	
		if(displayedDeathBurn == false)
		{
				displayedDeathBurn = true;
				displayWarningMessage(Localization.Get("Combat_MessageDeathBurn"));
		}

		Debug.Log("addDeathRayBurn");
		string particleName = "Screen_Combat/runeEffect/combatEffect_deathRay";
		GameObject particleObj = (GameObject)Resources.Load(particleName);
		GameObject rayObj = NGUITools.AddChild(gRoot,particleObj);
		rayObj.GetComponent<runeEffect_deathRay>().damageInterval = damageInterval;
		rayObj.GetComponent<runeEffect_deathRay>().damageValue = damageValue;
	}

	/// <summary>
	/// Loads a prefab from the Animate folder and adds it under gRoot. The caller receives the
	/// instance.
	/// </summary>
	private GameObject addMonsterSkillEffect(string pName)
	{
		string particleName = "Animate/"+pName;
		Object particleObj = Resources.Load(particleName);
		GameObject particleGameObj = (GameObject)particleObj;
		return NGUITools.AddChild(gRoot , particleGameObj);
	}

	/// <summary>
	/// The colour panel is stored in obj_autotomy and drawn above the monster image. Its warning
	/// appears 2 seconds later and only the first time, guarded by displayedColorEffect.
	/// </summary>
	private void addColorPanel()
	{
		string particleName = "Prefabs/Panel_ColorBtn";
		GameObject particleObj = (GameObject)Resources.Load(particleName);
		obj_autotomy = NGUITools.AddChild(gRoot,particleObj);
		obj_autotomy.GetComponent<UIPanel>().depth =  monsterBreathImage.GetComponent<UIWidget>().depth + 1 ;
		if(displayedColorEffect == false)
		{
			displayedColorEffect = true;
			StartCoroutine(displayWarningMessageDelay(Localization.Get("Combat_MessageArchelonAdd"),2.0f));
		}
	}

	/// <summary>
	/// A value of 0 undoes the effect of the colour pressed before, using gCurrentPressedColor.
	/// Only colours 1 and 2 changed an ability, so only they are reverted. For example, pressing 1
	/// lowers the enemy hit rate by 100, and a later 0 adds 100 back. Colours 3 to 6 show a message
	/// only here.
	/// </summary>
	public void setCurrentPressedColor(int c)
	{	
		float percentValue = 100.0f;
		if(c == 0) //no buff apply
		{
			displayFloatingMessage(Localization.Get("Combat_MessageArchelonNo"));
			switch(gCurrentPressedColor)
			{
			case 1:
				setAbilityValue(this.enemy,playerAbility.ABILITY_HIT_RATE,percentValue,false);
				break;
	
			case 2:
				setAbilityValue(this.enemy,playerAbility.ABILITY_BLOCK,percentValue,false);
				break;
							
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
									
			case 6:
					break;
			}
		}
		else
		{
			switch(c)
			{
			case 1:
				displayFloatingMessage(Localization.Get("Buffer_MessageAttackRateDown"));
				setAbilityValue(this.enemy,playerAbility.ABILITY_HIT_RATE,-percentValue,false);
			break;

			case 2:
				displayFloatingMessage(Localization.Get("Buffer_MessageBlockDown"));
				setAbilityValue(this.enemy,playerAbility.ABILITY_BLOCK,-percentValue,false);
				break;
							
			case 3:
				displayFloatingMessage(Localization.Get("Combat_MessageArchelonDamage"));
				break;
			case 4:
					displayFloatingMessage(Localization.Get("Combat_MessageArchelonHeal"));
					break;
			case 5:
					displayFloatingMessage(Localization.Get("Combat_MessageArchelonBuffer"));
					break;
			case 6:
					displayFloatingMessage(Localization.Get("Combat_MessageArchelonDeBuffer"));
					break;
						
			}
		}
		// Stored after the switch, so the c == 0 branch above still sees the previous colour.
		gCurrentPressedColor = c;
	}

	private int checkCurrentPressedColor()
	{
		return gCurrentPressedColor;
	}

	/// <summary>
	/// Heals the target by a percentage of max hp equal to the green outsider eye buffer's
	/// probability. With maxHp 1200 and probability 25, the heal is 300.
	/// </summary>
	private void deathHealByGodGift(Player target)
	{
			//recover max_hp%
			uint healvalue = (uint)(target.maxHp* Buffer.getBuffer(target, Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN).probability/100f);
			// The buffer is looked up again and passed as the heal source before removeBuffer
			// runs, so it is still present at that point.
			healTarget(target,healvalue ,Buffer.getBuffer(target, Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN));
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.heal_heal1);
			removeBuffer(Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN,target);

			string monologueStr = Localization.Get("Combat_MessageAvoidDeath");
			Rune runeBase = Rune.getBaseRune(Rune.RuneGameList.RUNEG_EYE_OUTSIDER_GREEN);
			string dispMSG  = monologueStr.Replace("{runename}",runeBase.name);
			displayFloatingMessage(dispMSG);
	}

	/// <summary>
	/// With true, the enemy is drawn with the rat's image; with false, its own image is restored.
	/// In both cases a smoke particle plays and the sprite, size, position, breathing tweens and
	/// shadow are rebuilt for the new texture.
	/// </summary>
	private void transformToRat(bool toRat)
	{
			Monster currentMonster;
			if(toRat)
			{
					currentMonster = Monster.getMonsterByID(Monster.MonsterList.MON001_RAT,false);
			}
			else
			{
					currentMonster = this.enemy;
			}

			string particle = "Particle/Particle_TransformSmoke";
			GameObject oParticle = (GameObject)Resources.Load(particle);
			NGUITools.AddChild(gRoot,oParticle);


			string imageNameStr1 = GlobatData.getMonsterImage(currentMonster);
			Texture2D image1 = (Texture2D)Resources.Load(imageNameStr1, typeof(Texture2D));
			
		
			//modify monster texture.
			monsterBreathImage.mainTexture = image1;
			// Both the monster image and its breathing image take the texture's pixel size.
			monsterImage.SetDimensions(image1.width,image1.height);
			monsterBreathImage.SetDimensions(image1.width,image1.height);
		
			
			
			//change the anchor begin position.
			monsterBreathImage.transform.localPosition = new Vector3(0,-(image1.height/2),0);
			//setting tween postion & height revise dynamic value
			monsterBreathImage.transform.GetComponent<TweenPosition>().from = new Vector3(
				monsterBreathImage.transform.localPosition.x,
				monsterBreathImage.transform.localPosition.y,
				monsterBreathImage.transform.localPosition.z);
			
			// The breathing tween stretches the image 10 pixels taller than its height, for
			// example from 300 to 310.
			monsterBreathImage.GetComponent<TweenHeight>().from = image1.height;
			monsterBreathImage.GetComponent<TweenHeight>().to = image1.height+10;

			setMonsterShadow(image1);
	}
	
	/// <summary>
	/// Mirrors the view horizontally by multiplying the camera projection by a scale of -1 on x,
	/// one second after the mirror particle starts. Removal resets the projection. Two adds in a
	/// row would multiply twice and cancel the flip.
	/// </summary>
	private IEnumerator addVisionEffect(bool isAdd)
	{
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_possessed);
			if(isAdd == true)
			{
					bVisionEffectActive = true;
					displayWarningMessage("???!!!"); 
					addParticle("Particle_MirrorInto");
					yield return new WaitForSeconds(1.0f);
					camera.projectionMatrix = camera.projectionMatrix * Matrix4x4.Scale(new Vector3(-1 , 1 , 1 ));
			}
			else
			{
					bVisionEffectActive = false;
					addParticle("Particle_MirrorInto");
					yield return new WaitForSeconds(1.0f);
					camera.ResetProjectionMatrix();
			}
	}

	/// <summary>
	/// The delay before each quake is drawn once, before the loop, so every cycle waits the same
	/// time. sFlagEarthQuake is read only at the top of the loop, so a cycle that has started
	/// always finishes its warning and shaking.
	/// </summary>
	private IEnumerator addEarthQuakeEffect()
	{
			float nextTriggerTime = GlobatData.rndValue(2,7);
			float warningDelayTime= 2.0f;
			float earthquakeActiveTime = 2.0f;
			float dazeDetectTimeInterval = 0.2f;
			float currentDazeDetectTime =0.0f;
			while(sFlagEarthQuake)
			{
				yield return new WaitForSeconds(nextTriggerTime);

				//addWarningMessage
				string particleName = "Screen_Combat/runeEffect/Panel_EarthQuakeWarning";
				GameObject particleObj = (GameObject)Resources.Load(particleName);
				NGUITools.AddChild(gRoot,particleObj);
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_burn);
				yield return new WaitForSeconds(warningDelayTime);

				//Start earthquake effect
				this.GetComponent<TweenRotation>().enabled = true;
				audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_rockBlade);
				//detect skill break
				currentDazeDetectTime = 0.0f;
				// While the screen shakes, the loop checks about every 0.2 seconds for 2 seconds.
				// Any combo in progress is broken, its buttons are reset and the player gets one
				// stack of daze.
				while(currentDazeDetectTime <= earthquakeActiveTime)
				{
						if(duringCombo)
						{
								setDuringCombo(false);
								displaySkillBtn();
								disableQteButton();
								enableSkillButton();
								addBufferToTarget(player,Rune.RuneGameList.RUNE_DEBUFFER_OTH_DAZE,1,false);
						}
						currentDazeDetectTime += dazeDetectTimeInterval;
						yield return new WaitForSeconds(dazeDetectTimeInterval);
				}

				//Finish earthquake
				this.GetComponent<TweenRotation>().enabled = false;
				transform.localRotation = Quaternion.Euler(0,0,0);
			}
			// Ensures the rotation tween is off and the rotation is reset when the loop ends.
			this.GetComponent<TweenRotation>().enabled = false;
			transform.localRotation = Quaternion.Euler(0,0,0);
	}


	
	/****************************************************************
			remove true seeing :random select skill to block
	 ***************************************************************/
	private void removeTrueSeeingSkill(Skill currentSkill)
	{
			// Despite the banner, the blocked skill is not random. It is the button whose index
			// matches currentSkill's position, compared with ==, in the order returned by
			// getPlayerAllSkill.
			Skill[] playerSkills = this.getPlayerAllSkill();
			GameObject oSkillBtn; 

			Skill randomSkill = currentSkill;
				int skillIdx = 0;
				foreach(Skill a in playerSkills)
				{
						if(randomSkill == a)
						{
								break;
						}
						else
						{
								skillIdx ++;
						}
				}

		Debug.Log("skillIdx = "+skillIdx);
		Debug.Log("randomSkill = "+randomSkill.r1);
		oSkillBtn =  skillButtons[skillIdx];

		// Disabling the UIButton blocks presses on that skill, and the forgotten touch effect is
		// added as a child of the button.
		oSkillBtn.GetComponent<UIButton>().isEnabled =false;
			//play effect
		string particleName = "Screen_Combat/runeEffect/Effect_ForgottenTouch";
		GameObject resourceObj = (GameObject)Resources.Load(particleName);
		NGUITools.AddChild(oSkillBtn,resourceObj);

			//display message
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_trueSeeing);

		string monologueStr = Localization.Get("Combat_MessageTrueSeeing");
	 	Rune runeBase = Rune.getBaseRune(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_TRUE_SEEING);
	 	string dispMsg = monologueStr.Replace("{runename}",runeBase.name);
	 	displayWarningMessage(dispMsg);
	}
	
	/****************************************************************
			all hp turn visible effect
	 ***************************************************************/
	private void addTrueSeeingEffect(bool isAdd)
	{
			// Only one vision particle is tracked in trueSeeingObject. Removal destroys it and
			// clears the field.
			if(isAdd == true)
			{
				trueSeeingObject = addParticle("Particle_Vision");
			}
			else
			{
					if(trueSeeingObject != null)
					{
						Object.DestroyObject(trueSeeingObject);
						trueSeeingObject = null;
					}
			}
	}

	/// <summary>
	/// Deals damage only while the player still carries the cursed shield buffer, and passes that
	/// buffer as the source of the hit.
	/// </summary>
	public void cursed_shield_press(int damage)
	{
		Buffer currentBuffer = Buffer.getBuffer(this.player ,Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_CURSED_SHIELD);
		if(currentBuffer != null)
		{
			ShakeSmall();
			damageTarget(false,player,(uint)damage,null,currentBuffer);
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
		}
	}


	/********************************************************************
	 *	                Particle Manager 
	 *******************************************************************/
	public GameObject addParticleToOjbect(string path ,GameObject oTarget)
	{
			
		// Same as addParticle, but the particle is added under the given object instead of gRoot.
		string particleName ="Particle/"+path;
		GameObject oParticle = (GameObject)Resources.Load(particleName);
		return NGUITools.AddChild(oTarget,oParticle);
	}

	public GameObject addParticle(string path)
	{

			// Prefab paths are relative to the Particle resources folder. The instance is returned
			// so the caller can keep or destroy it.
			string particleName ="Particle/"+path;
			GameObject oParticle = (GameObject)Resources.Load(particleName);
			return NGUITools.AddChild(gRoot,oParticle);
	}

}
