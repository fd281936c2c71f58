/*
 * Runs the on-screen side of rune effects during combat. Each effect has an add method that loads
 * a prefab from Resources, parents it under gRoot, a QTE button, the symbol panel or the monster
 * image, and keeps it in a field or list. A matching remove method fades it out or destroys it.
 * Public press and damage methods are called back by those effect objects and route damage, heals
 * and buffers through damageTarget, healTarget and the buffer helpers. Composite attacks (Hundred
 * Fist, Rune Slash) first spend a devil fetus, split clone or cocoon before they hurt the enemy.
 * Timed steps use Invoke by method name: Hundred Fist removal, gambler strike cleanup and the
 * outsider transfer.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class sceneCtl_combat : MonoBehaviour
{
    /// <summary>
    /// The warning shows only once per combat, guarded by displayedGhoulFoodWarning. The cocoon
    /// gets a random x across the monster image's width and a y 15 to 45 units below the symbol
    /// panel. Its depth is set one above monsterBreathImage so it draws over the monster. The
    /// cocoon is registered in cocoonList so later attacks can consume it.
    /// </summary>
    private void addCocoon()
    {
        if (!displayedGhoulFoodWarning)
        {
            displayedGhoulFoodWarning = true;
            displayWarningMessage(Localization.Get("Combat_MessageClickEgg"));
        }
        Debug.Log("addCocoon " + (monsterImage.width / 2 * -1).ToString() + " " + (monsterImage.width / 2).ToString());
        // The bounds use integer division, so an odd width of 401 gives -200 and 200.
        float xRange = GlobatData.rndValue(monsterImage.width / 2 * -1, monsterImage.width / 2);
        Debug.Log("xRange = "+xRange);
        string animateObjectPath = "Screen_Combat/runeEffect/combatEffect_cocoon";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        GameObject obj = NGUITools.AddChild(gRoot, o);
        obj.transform.localPosition = new Vector3(xRange, symbolPanel.transform.localPosition.y - GlobatData.rndValue(15, 45), 0);
        obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
        // The runeEffect_Cocoon component sits on the child named combatEffect_cocoon, not on the
        // spawned root. The list keeps that component.
        cocoonList.Add(obj.transform.FindChild("combatEffect_cocoon").GetComponent<runeEffect_Cocoon>());
    }

    /// <summary>
    /// Callback for one specific cocoon. It destroys that cocoon's effect and drops it from
    /// cocoonList. If the cocoon is not in the list, Remove leaves the list as it is, but the
    /// effect is still destroyed.
    /// </summary>
    public void breakCocoon(runeEffect_Cocoon obj)
    {
        Debug.Log("breakCocoon " + cocoonList.Count);
        obj.destoryEffect();
        cocoonList.Remove(obj);
        Debug.Log("breakCocoon " + cocoonList.Count);
    }

    /// <summary>
    /// Consumes the oldest cocoon, the one at index 0, which is the first added. It returns true
    /// when one was used so the attack that called it stops there. With an empty list it does
    /// nothing and returns false.
    /// </summary>
    private bool breakCocoon()
    {
        if (cocoonList.Count != 0)
        {
            Debug.Log("breakCocoon " + cocoonList.Count);
            cocoonList[0].destoryEffect();
            cocoonList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Spawns a devil fetus inside the monster image. Horizontally it keeps a margin of half the
    /// fetus width on each side. Vertically it ranges from the lower half up to the centre line.
    /// For example, a monster width of 400 and fetus width of 100 give div 50, so x falls in
    /// -150..150. The interval and damage are handed to the fetus component, which later calls
    /// runeEffect_DevilFetus_damage.
    /// </summary>
    private void addDevilFetus(int damageInterval, int damageValue)
    {
        if (!displayedDevilFetus)
        {
            displayedDevilFetus = true;
            displayWarningMessage(Localization.Get("Combat_MessageDevilFetus"));
        }
        Debug.Log("addDevilFetus");
        string animateObjectPath = "Screen_Combat/runeEffect/combatEffect_devilFetus";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        GameObject obj = NGUITools.AddChild(gRoot, o);
        int div = obj.GetComponent<UITexture>().width;
        div /= 2;//adj to the half width of the obj.
        float xRange = GlobatData.rndValue(monsterImage.width / 2 * -1 + div, monsterImage.width / 2 - div);
        float yRange = GlobatData.rndValue(monsterImage.height / 2 * -1 + div, 0);

        obj.transform.localPosition = new Vector3(xRange, yRange, 0);
        obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
        obj.GetComponent<runeEffect_devilFetus>().damageInterval = damageInterval;
        obj.GetComponent<runeEffect_devilFetus>().damageValue = damageValue;
        // The tween endpoints are set after positioning, so the bob moves from the actual spawn
        // point to 20 units above it instead of using the prefab's stored values.
        obj.GetComponent<TweenPosition>().from = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, obj.transform.localPosition.z);
        obj.GetComponent<TweenPosition>().to = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y + 20, obj.transform.localPosition.z);
        devilFetusList.Add(obj.GetComponent<runeEffect_devilFetus>());
    }

    /// <summary>
    /// Same first-in-first-out consumption as breakCocoon(). A true result means the fetus absorbed
    /// the hit.
    /// </summary>
    private bool breakDevilFetus()
    {
        if (devilFetusList.Count != 0)
        {
            devilFetusList[0].destoryEffect();
            devilFetusList.RemoveAt(0);
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// Destroys every fetus first and clears the list afterwards. Removing items inside the foreach
    /// would throw because the collection would change while it is being enumerated.
    /// </summary>
    private void removeDevilFetus()
    {
        foreach (runeEffect_devilFetus fetus in devilFetusList)
        {
            fetus.destoryEffect();
        }
        devilFetusList.Clear();
    }

    /// <summary>
    /// Called by a fetus component on its damage interval. It hits the player with the value the
    /// fetus was given in addDevilFetus.
    /// </summary>
    public void runeEffect_DevilFetus_damage(int damage)
    {
        ShakeSmall();
        damageTarget(false, player, (uint)damage, null);
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
    }

    /// <summary>
    /// The player always takes the damage. If the enemy carries the goblin converter buffer, the
    /// same amount heals the enemy and the buffer icon is highlighted. Otherwise the enemy takes
    /// the damage as well.
    /// </summary>
    public void runeEffect_deathRay_damage(int damage)
    {
        ShakeSmall();
        damageTarget(false, player, (uint)damage, null);
        Buffer goblinConverter = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_BUFFER_OTH_GOBLIN_CONVERTER);
        if (goblinConverter != null)
        {
            healTarget((Player)enemy, (uint)damage,goblinConverter);
            spotBufIcon(goblinConverter, enemy);
        }
        else
        {
        damageTarget(false, enemy, (uint)damage, null);            
        }

       audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
    }


    /// <summary>
    /// The Violent variant swaps both the particle prefab and the rune whose time sets the window
    /// length. gEffectHundredFist is assigned only when the prefab loads. Enabling the BoxCollider
    /// on monsterBreathImage lets taps on the monster register as Hundred Fist hits until the
    /// removal runs.
    /// </summary>
    private void ComposeEffect_HundredFist_add()
    {
        string animateObjectPath = "Particle/Particle_HundredFist";
        if (gFlag_US_Violent)
        {
            animateObjectPath = "Particle/Particle_US_Violent";
        }
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        if (o != null)
        {
            gEffectHundredFist = NGUITools.AddChild(gRoot, o);
        }
        //打开动画
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_hundredFist);
        Rune rune = Rune.getBaseRune(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST);
        if (gFlag_US_Violent)
        {
            rune = Rune.getEnhancedRune(Rune.RuneGameList.RUNEUS_COMPOSE_VIOLENT, 1);
        }
        gFlag_HundredFist = true;//开启判定区
        ((BoxCollider)monsterBreathImage.GetComponent<BoxCollider>()).enabled = true;
        displayFloatingMessage(Localization.Get("Combat_MessageHundredFist"));
        // Invoke looks the method up by its string name, so renaming
        // ComposeEffect_HundredFist_remove would leave the window open with no error. The delay is
        // the rune's time in seconds.
        Invoke("ComposeEffect_HundredFist_remove", (float)rune.time);
    }

    /// <summary>
    /// Ends the tap window. It clears both the Hundred Fist flag and the Violent flag, so the next
    /// add starts as the plain variant unless the flag is set again. It also disables the collider
    /// so further taps are ignored.
    /// </summary>
    private void ComposeEffect_HundredFist_remove()
    {
        gFlag_HundredFist = false;
        gFlag_US_Violent = false;//关闭判定区
        ((BoxCollider)monsterBreathImage.GetComponent<BoxCollider>()).enabled = false;
        if (gEffectHundredFist != null)
        {
            DestroyObject(gEffectHundredFist);
        }
    }

    /// <summary>
    /// Monster-side Hundred Fist. The damage is flat and equals the rune's probability value, not
    /// its power. A temporary skill at the rune's level is built only for the attack-and-apply
    /// buffer check. goblinRocketCheck(false) marks the hit as coming from the enemy side.
    /// </summary>
    public void ComposeEffect_MonHundredFist_damage()
    {
        Skill s;
        Rune rune = Rune.getPlayerRune(Rune.RuneGameList.RUNE_MON_ATTACK_HUNDRED_FIST);
        float damage = rune.probability;
        s = Skill.composeTempSkill(rune.ID, (int)rune.LV);
        damageTarget(false, player, (uint)damage, null);

        // Clears the player's be-attacked group buffers for both values of the bool flag before
        // the buffer check runs.
        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, true, player);
        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, false, player);
        check_AAP_Buffer(enemy, player, s, (int)rune.probability, false);
        goblinRocketCheck(false);
    }

    /// <summary>
    /// Damage is a percentage of the player's current hp, with probability used as the percent. For
    /// example, hp 250 and probability 20 give 250 × 0.2 = 50. The cast to uint then drops any
    /// fraction.
    /// </summary>
    public void ComposeEffect_MonRuneSlash_damage()
    {
        Skill s;
        Rune rune = Rune.getPlayerRune(Rune.RuneGameList.RUNE_MON_ATTACK_RUNE_SLASH);
        float damage = player.hp * (rune.probability / 100);
        s = Skill.composeTempSkill(rune.ID, (int)rune.LV);
        damageTarget(false, player, (uint)damage, null);

        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, true, player);
        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, false, player);
        check_AAP_Buffer(enemy, player, s, (int)rune.probability, false);
        goblinRocketCheck(false);
        
        // Three calls to addBloodEffect add three blood effects for this hit.
        addBloodEffect();
        addBloodEffect();
        addBloodEffect();
    }

    /// <summary>
    /// Called for each tap during the Hundred Fist window. A tap first consumes a devil fetus,
    /// otherwise a split clone, otherwise a cocoon. Only when none of these exists does it reach
    /// the enemy. For this reason the shields must be spent in this order before the damage is
    /// computed.
    /// </summary>
    public void ComposeEffect_HundredFist_damage()
    {
        Skill s;
        Rune r = Rune.getPlayerRune(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST);
        if (gFlag_US_Violent)
        {
            r = Rune.getEnhancedRune(Rune.RuneGameList.RUNEUS_COMPOSE_VIOLENT, 1);
        }

        if (breakDevilFetus()) return;

        if (breakSplitClone()) return;

        if (breakCocoon()) return;

        // In the plain variant, power is scaled by the element multiplier against the enemy's
        // crystal type, so power 10 with a multiplier of 1.5 deals 15. The Violent variant deals
        // raw power. The buffer check below receives r.power, not the scaled damage.
        float damage = r.power;

        if (!gFlag_US_Violent)
        {
            s = Skill.composePlayerSkill(r.ID);
            damage *= Buffer.getElementEffectValue(Skill.composePlayerSkill(Rune.RuneGameList.RUNE_COMPOSE_HUNDRED_FIST), enemy.crystalType);
        }
        else
        {
            s = Skill.composeTempSkill(r.ID, (int)r.LV);
        }
        damageTarget(false, enemy, (uint)damage, null);

        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, true, enemy);
        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, false, enemy);
        check_AAP_Buffer(player, enemy, s, (int)r.power, false);
        goblinRocketCheck(true);
    }

    private void ComposeEffect_RuneSlash_add()
    {
        string animateObjectPath = "Screen_Combat/runeEffect/Panel_TouchSlash";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        if (o != null)
        {
            NGUITools.AddChild(gRoot, o);
        }
        //打开动画
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_hundredFist);
        displayFloatingMessage(Localization.Get("Combat_MessageRuneSlash"));
        gRuneSlashTimes = 0;
    }

    /// <summary>
    /// Shields are consumed before the combo counter changes, so a slash absorbed by a fetus, clone
    /// or cocoon does not advance the combo.
    /// </summary>
    public void RuneSlash_damage(bool isByOrder)
    {
        Rune r = Rune.getPlayerRune(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH);

        if (breakDevilFetus()) return;

        if (breakSplitClone()) return;

        if (breakCocoon()) return;



        // Slashes made in order build a combo: with power 8, the third ordered slash deals 8 × 3 =
        // 24 before the element multiplier. A slash out of order restarts the count at 1.
        // RuneSlash_add and LifeOrb_add reset the counter to 0.
        if (isByOrder)
        {
            gRuneSlashTimes++;
        }
        else
        {//判断符文之心结束，组件结束。
            gRuneSlashTimes = 1;
        }

        Skill s;

        float damage = r.power * gRuneSlashTimes;
        damage *= Buffer.getElementEffectValue(Skill.composePlayerSkill(Rune.RuneGameList.RUNE_COMPOSE_RUNE_SLASH), enemy.crystalType);
        s = Skill.composePlayerSkill(r.ID);
        damageTarget(false, enemy, (uint)damage, null);

        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, true, enemy);
        removeBufferBySkill(Rune.RuneGameList.RUNE_GROUP_1_BE_ATTACKED, false, enemy);
        // Unlike Hundred Fist, the buffer check here receives the scaled damage.
        check_AAP_Buffer(player, enemy, s, (int)damage, false);
		goblinRocketCheck(true);
        monsterBreathImage.GetComponent<combatScreen_monsterBreathImage>().damageShake(audio_manager.RuneSoundList.no_sound, "");
        addBloodEffect();
    }

    /// <summary>
    /// The orb panel's damage is rune power times the element multiplier of currentPlayerSkill
    /// against the enemy crystal. The same value is passed as both uint and int. Because o is
    /// reassigned to the spawned instance, setupLifeOrbPanel is called on the live panel rather
    /// than the prefab.
    /// </summary>
    private void ComposeEffect_LifeOrb_add()
    {
        string animateObjectPath = "Screen_Combat/runeEffect/Panel_LifeOrb";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        if (o != null)
        {
            o = NGUITools.AddChild(gRoot, o);
        }

        Rune r = Rune.getPlayerRune(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB);

        float damagePower = r.power;
        damagePower *= Buffer.getElementEffectValue(currentPlayerSkill, enemy.crystalType);
        Debug.Log("LifeOrb r.power = " + r.power + ", damagePower = " + damagePower);
        o.GetComponent<panel_lifeOrb>().setupLifeOrbPanel(this, (uint)damagePower, (int)damagePower);
        displayFloatingMessage(Localization.Get("Combat_MessageLfeOrb"));
        gRuneSlashTimes = 0;
    }

    /// <summary>
    /// Panel callback that hits the player through directDamageTarget, tagged with the Life Orb
    /// skill.
    /// </summary>
    public void lifeOrbDamageToPlayer(uint dmg)
    {
        directDamageTarget(player, dmg, Skill.composePlayerSkill(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB), null);
    }

    /// <summary>
    /// Panel callback that hits the enemy through damageTarget with its first argument true, unlike
    /// the other calls in this file.
    /// </summary>
    public void lifeOrbDamageToEnemy(uint dmg)
    {
        damageTarget(true, enemy, dmg, Skill.composePlayerSkill(Rune.RuneGameList.RUNE_COMPOSE_LIFE_ORB));
    }

    /// <summary>
    /// Returns early once the cloud has been removed or when the requested state is already
    /// current. As a result, each real transition changes the enemy's hit rate exactly once.
    /// Turning it on subtracts the buffer's power and turning it off adds it back: with power 15,
    /// that is -15 then +15, a net zero. The dark cloud buffer is read from the player, so it has
    /// to be present whenever the state changes.
    /// </summary>
    public void darkCloudSwitch(bool sw)
    {
        if (fIsDarkCloudIsRemoved || fIsDarkCloudEnable == sw)
        {
            return;
        }
        fIsDarkCloudEnable = sw;
        Buffer buffer = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_BUFFER_DARK_CLOUD);
        float power = sw ? -buffer.power : buffer.power;
        setAbilityValue(enemy, playerAbility.ABILITY_HIT_RATE,
                                power,
                                false);
        if (darkCloudParticleObj != null)
        {
            if (sw)
            {
                darkCloudParticleObj.GetComponent<panel_darkCloud>().particle_Cloud.Play();
            }
            else
            {
                darkCloudParticleObj.GetComponent<panel_darkCloud>().particle_Cloud.Stop();
            }
        }
    }

    /// <summary>
    /// Only records the flag. Other combat code reads gFlag_MyconidGas.
    /// </summary>
    public void myconidGasSwitch(bool sw)
    {
        gFlag_MyconidGas = sw;
    }

    /// <summary>
    /// The flag is stored even after the fog is removed, but the dodge change is skipped from then
    /// on. There is no check against the current state, so each call adds or subtracts the buffer's
    /// probability, and on/off calls cancel out only when they come in pairs.
    /// </summary>
    public void mushroomFogSwitch(bool sw)
    {
        gFlag_MushroomFog = sw;

        if (gFlag_MushroomFogIsRemove) return; 

        Buffer buffer = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_MUSHROOM_FOG);
        float power = sw ? buffer.probability : -buffer.probability;
        setAbilityValue(enemy, playerAbility.ABILITY_DODGE,
                                power,
                                false);
    }

    /// <summary>
    /// Shows the warning once, then keeps the instance in effect_flare so removeFlare can fade it.
    /// </summary>
    private void addFlare()
    {
        if (!displayedFlare)
        {
            displayedFlare = true;
            displayWarningMessage(Localization.Get("Buffer_MessageFlare"));
        }
        Debug.Log("addFlare ");
        string animateObjectPath = "Screen_Combat/runeEffect/Panel_flare";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        effect_flare = NGUITools.AddChild(gRoot, o);
    }

    /// <summary>
    /// Plays the fade-out tween and destroys the object one second after the tween's duration, so
    /// the fade finishes first. effect_flare keeps its reference afterwards.
    /// </summary>
    private void removeFlare()
    {
        if (effect_flare != null)
        {
            effect_flare.GetComponent<TweenAlpha>().PlayForward();
            DestroyObject(effect_flare, effect_flare.GetComponent<TweenAlpha>().duration + 1);
        }
    }

    /// <summary>
    /// Whether the warning has already shown is tracked per rune through checkWarningIsDisplayed
    /// rather than a bool field. The vine's strength is passed on through initVine.
    /// </summary>
    private void addVine(int power)
    {
        if (!checkWarningIsDisplayed(Rune.RuneGameList.RUNE_MON_BUFFER_OTH_VINE))
        {
            displayWarningMessage(Localization.Get("Combat_MessageVine"));
        }
        Debug.Log("addVine ");
        string animateObjectPath = "Screen_Combat/runeEffect/Vine/Container_Vine";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        effect_Vine = NGUITools.AddChild(gRoot, o);
        effect_Vine.GetComponent<panel_wrap>().initVine(power);
    }

    /// <summary>
    /// Same fade-then-destroy pattern as removeFlare, using the vine's own TweenAlpha duration.
    /// </summary>
    private void removeVine()
    {
        if (effect_Vine != null)
        {
            effect_Vine.GetComponent<TweenAlpha>().PlayForward();
            DestroyObject(effect_Vine, effect_Vine.GetComponent<TweenAlpha>().duration + 1);
        }
    }

    /// <summary>
    /// The particle is tracked by the helper list under the chaos injection rune id.
    /// removeChaosInjection must use the same id to find it.
    /// </summary>
    private void addChaosInjection()
    {
        addParticleObjectToList("EffectP_ChaosInjection", Rune.RuneGameList.RUNE_DEBUFFER_OTH_CHAOS_INJECTION);
    }

    private void removeChaosInjection()
    {
        removeParticleObjectFromList(Rune.RuneGameList.RUNE_DEBUFFER_OTH_CHAOS_INJECTION);
    }

    /// <summary>
    /// Parented under symbolPanel instead of gRoot, so the sand sits with the symbol area.
    /// </summary>
    private void addSand()
    {
        if (!displayedSand)
        {
            displayedSand = true;
            displayWarningMessage(Localization.Get("Buffer_MessageSand"));
        }
        Debug.Log("addSand ");
        string animateObjectPath = "Screen_Combat/runeEffect/Panel_Sand";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        effect_sand = NGUITools.AddChild(symbolPanel.gameObject, o);
    }

    /// <summary>
    /// Stops the sand effect and destroys the object two seconds later so it can wind down first.
    /// </summary>
    private void removeSand()
    {
        if (effect_sand != null)
        {
            runeEffect_sand sand = effect_sand.GetComponent<runeEffect_sand>();
            sand.stopEffect();
            DestroyObject(effect_sand,2);
        }
    }

    /// <summary>
    /// Press callback that hurts the player only while the thorns debuff is still on them. The
    /// buffer is passed along to damageTarget.
    /// </summary>
    public void runeEffect_Thorns_press(int damage)
    {
        Buffer buffer = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_THORNS);
        if (buffer != null)
        {
            ShakeSmall();
            damageTarget(false, player, (uint)damage, null, buffer);
            audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
        }
    }

    /// <summary>
    /// The bomb is attached to a randomly chosen QTE button and stored in effect_GoblinMine.
    /// </summary>
    private void addMagicBomb()
    {
        if (!displayedBomb)
        {
            displayedBomb = true;
            displayWarningMessage(Localization.Get("Buffer_MessageMagicBomeAdd"));
        }
        Debug.Log("addMagicBomb ");
        string animateObjectPath = "Screen_Combat/runeEffect/Panel_runeEffect_MagicBomb";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        GameObject btn = qteButtons[GlobatData.rndValue(0, 5)];
        effect_GoblinMine = NGUITools.AddChild(btn, o);
    }

    /// <summary>
    /// Toggles the bomb's scale tween and moves it under another random QTE button. The local
    /// position is zeroed so it centres on the new button.
    /// </summary>
    private void randomMagicBombPos()
    {
        if (effect_GoblinMine != null)
        {
            effect_GoblinMine.GetComponent<TweenScale>().Toggle();
            effect_GoblinMine.transform.parent = qteButtons[GlobatData.rndValue(0, 5)].transform;
            effect_GoblinMine.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    /// <summary>
    /// Leaves destruction to the bomb component. effect_GoblinMine is not cleared here.
    /// </summary>
    private void removeMagicBomb()
    {
        if (effect_GoblinMine != null)
        {
            runeEffect_MagicBomb mineComponent = effect_GoblinMine.GetComponent<runeEffect_MagicBomb>();
            mineComponent.destoryEffect();
        }
    }

    /// <summary>
    /// The damage argument is not used: the player takes the buffer's power. The debuff is then
    /// removed, so each bomb detonates once.
    /// </summary>
    public void runeEffect_MagicBomb_press(int damage)
    {
        Buffer buffer = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB);
        if (buffer != null)
        {
            ShakeSmall();
            damageTarget(false, player, (uint)buffer.power, null, buffer);
            removeBuffer(Rune.RuneGameList.RUNE_MON_DEBUFFER_OTH_MAGIC_BOMB, player);
        }
    }

    /// <summary>
    /// Records which button hosts the vortex and restarts the accumulated damage at 0, which
    /// runeEffect_AlchemyVortex_press measures against the buffer's threshold.
    /// </summary>
    private void addAlchemyVortex()
    {
        string animateObjectPath = "Screen_Combat/runeEffect/runeEffect_ArcaneVortex";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        GameObject btn = qteButtons[GlobatData.rndValue(0, 5)];
        alchemyVortexBtnNum = btn.GetComponent<pressQTEBtn>().btnNum;
        effect_AlchemyVortex = NGUITools.AddChild(btn, o);
        alchemyVortexDamage = 0;
    }

    /// <summary>
    /// Stops emission and destroys the object after 3 seconds so live particles can fade. The field
    /// is nulled, so later presses no longer spawn press particles.
    /// </summary>
    private void removeAlchemyVortex()
    {
        if (effect_AlchemyVortex != null)
        {
            effect_AlchemyVortex.GetComponent<ParticleSystem>().Stop();
            DestroyObject(effect_AlchemyVortex, 3);
            effect_AlchemyVortex = null;
        }
    }

    /// <summary>
    /// Each press costs the player the buffer's power and adds it to alchemyVortexDamage. Once the
    /// total reaches the buffer's probability, the enemy gains imbalance if it lacks it. For
    /// example, power 30 and probability 100 trigger on the fourth press (120). Because the check
    /// repeats on every later press, imbalance is applied again after it expires.
    /// </summary>
    public void runeEffect_AlchemyVortex_press()
    {
        Buffer buffer = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_ALCHEMY_VORTEX);
        if (buffer != null)
        {
            ShakeSmall();
            damageTarget(false, player, (uint)buffer.power, null, buffer);
            if (effect_AlchemyVortex != null)
            {
                addParticleToOjbect("Particle_ArcaneVortexPress", effect_AlchemyVortex);
            }
            alchemyVortexDamage += (int)buffer.power;
            if (alchemyVortexDamage >= buffer.probability)
            {
                if (!Buffer.checkHasBuffer(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_IMBALANCE))
                {
                    //随机制造命格失衡
                    addStillBufferToTarget(enemy, Rune.RuneGameList.RUNE_DEBUFFER_OTH_IMBALANCE, 1, false);
                }
            }
        }
    }

    /// <summary>
    /// Disables the skill button and hides every QTE sprite; enableQTESprite brings the sprites
    /// back. gambleBtnIsPressed is reset so the panel accepts one press.
    /// </summary>
    public void addGamblerStrikeEffect()
    {
        disableSkillButton();
        gambleBtnIsPressed = false;
        foreach (GameObject qteButton in qteButtons)
        {
            qteButton.GetComponent<UISprite>().enabled = false;
        }
        string animateObjectPath = "Screen_Combat/runeEffect/Panel_gambleStrike";
        GameObject o = (GameObject)Resources.Load(animateObjectPath);
        gamblerStrikePanel = NGUITools.AddChild(gRoot, o);
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_gamble_strike_wait);
    }

    /// <summary>
    /// The flag makes only the first press count. The panel fades in reverse, and
    /// removeGamblerStrikeEffect runs 0.5 s later.
    /// </summary>
    public void pressGamblerStrikeBtn()
    {
        if (!gambleBtnIsPressed)
        {
            gambleBtnIsPressed = true;
            setDuringCombo(false);
            gamblerStrikePanel.GetComponent<TweenAlpha>().PlayReverse();
            Invoke("removeGamblerStrikeEffect", 0.5f);
            //恢复技能按钮
            currentPlayerSkill.coolDownTotalTemp = currentPlayerSkill.coolDownTotal;

            // The cooldown restarts from its base total. If the enemy holds snatch weapon and the
            // skill's first rune is in the attack group, the buffer's power is added, so a base of
            // 5 with power 2 gives 7. The current cooldown is then set to that total.
            Buffer snatchWeapon = Buffer.getBuffer(enemy, Rune.RuneGameList.RUNE_MON_BUFFER_AAP_SNATCH_WEAPON);
            if (snatchWeapon != null && Rune.runeIsAttackGroup(currentPlayerSkill.r1, true))
            {
                displayNormalMessage(Localization.Get("Combat_MessageSnatchWeaponActive"));
                currentPlayerSkill.coolDownTotalTemp += snatchWeapon.power;
            }

            currentPlayerSkill.coolDownCurrent = currentPlayerSkill.coolDownTotalTemp;

            // Greys the skill icon and builds the cooldown sprite's material at runtime. The
            // cooldown image for the rune is packed into a new 256-pixel texture, wrapped in an
            // Unlit/Transparent Colored material and assigned to the cooldown sprite's atlas. Then
            // coolDownCount starts.
            UITexture skillIcon = currentSkillBtn.transform.FindChild("btnTexture").GetComponent<UITexture>();
            pressSkillBtn btnScript = currentSkillBtn.GetComponent<pressSkillBtn>();
            skillIcon.color = Color.gray;
            UISprite skillCoolDown = currentSkillBtn.transform.FindChild("Sprite_coolDown").GetComponent<UISprite>();
            string cmdText = GlobatData.getRuneCoolDownImage(currentPlayerSkill.r1);
            Texture2D texTemp = (Texture2D)Resources.Load(cmdText, typeof(Texture2D));
            Texture2D[] textures = { texTemp };
            Texture2D tex = new Texture2D(256, 256); //动态载入按钮冷却纹理补丁
            tex.PackTextures(textures, 0x1, 256);
            Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
            material.mainTexture = tex;
            skillCoolDown.atlas.spriteMaterial = material;
            btnScript.coolDownCount();

            // Results 1 to 4 deal that many points, 5 deals the rune's power and 6 its
            // probability. A result outside 1..6 keeps the starting value of 1.
            int gambleResult = GlobatData.rndValue(1, 6);
            float damage = 1;
            Rune rune = Rune.getPlayerRune(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE);
            switch (gambleResult)
            {
                case 1:
                    damage = 1;
                    break;
                case 2:
                    damage = 2;
                    break;
                case 3:
                    damage = 3;
                    break;
                case 4:
                    damage = 4;
                    break;
                case 5:
                    damage = rune.power;
                    break;
                case 6:
                    damage = rune.probability;
                    break;
            }

            // Only results 5 and 6 apply the element multiplier, and only to the number shown in
            // the message. damageTargetByEFTAttack receives the unscaled damage cast to int.
            float specialDamage = damage;

            if (gambleResult >= 5)
            {
                StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.hit_gamble_strike_success, 0.5f));
                specialDamage *= Buffer.getElementEffectValue(currentPlayerSkill, enemy.crystalType);
            }
            else
            {
                StartCoroutine(audio_manager.playRuneSoundClipDelay(audio_manager.RuneSoundList.hit_gamble_strike_fail, 0.5f));
            }

            string txt = Localization.Get("Combat_MessageGamblerStrike");
            txt = fillRuneNameInString(txt, Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE);
            // The shown damage is formatted with no decimal places.
            txt = txt.Replace("<damage>", specialDamage.ToString("F0"));
            displayFloatingMessage(txt);
            damageTargetByEFTAttack(true, enemy,
                                (int)damage,
                                Skill.composePlayerSkill(Rune.RuneGameList.RUNE_COMPOSE_GAMBLER_STRIKE),
                                null,
                                false);
        }
    }

    /// <summary>
    /// Restores the skill button once the panel's reverse fade has had its 0.5 s.
    /// </summary>
    public void removeGamblerStrikeEffect()
    {
        displaySkillBtn();
        enableSkillButton();
    }

    /// <summary>
    /// Undoes the sprite hiding done in addGamblerStrikeEffect and re-enables the skill button.
    /// </summary>
    private void enableQTESprite()
    {
        enableSkillButton();
        foreach (GameObject qteButton in qteButtons)
        {
            qteButton.GetComponent<UISprite>().enabled = true;
        }
    }

    /// <summary>
    /// Spawns number gluttony objects at (1000, 1000) and hands each one the heal value; a number
    /// of 0 or less spawns none. They are not kept in a list. Each one calls gluttonyObjectMoveDone
    /// itself.
    /// </summary>
    private void addGluttonyRat(int number, int healValue)
    {
        for (int i = 0; i < number; i++)
        {
            string animateObjectPath = "Screen_Combat/runeEffect/combatEffect_gluttony";
            GameObject o = (GameObject)Resources.Load(animateObjectPath);
            GameObject obj = NGUITools.AddChild(gRoot, o);
            obj.transform.localPosition = new Vector3(1000, 1000, 0);
            obj.GetComponent<runeEffect_gluttony>().healNumber = healValue;
            obj.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;
        }
    }

    /// <summary>
    /// Heals the enemy by the value the gluttony object carried.
    /// </summary>
    public void gluttonyObjectMoveDone(int healValue)
    {
        healTarget((Player)enemy, (uint)healValue);
    }

    /// <summary>
    /// Ignored once combatFinish is set, for example during the outsider transfer, so late
    /// projectiles do no harm.
    /// </summary>
    public void runeEffect_FeatherArrow_press(int damage)
    {
        if (combatFinish) return;
        ShakeSmall();
        damageTarget(false, player, (uint)damage, null);
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
    }


    /// <summary>
    /// Also ignored after combat ends. Otherwise it applies deadly poison to the player at the
    /// given level.
    /// </summary>
    public void runeEffect_PoisonSting_press(int lv)
    {
        if (combatFinish) return;
        ShakeSmall();
        addBufferToTarget(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DEADLY_POISON, lv, false);
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.damage_thorns);
    }

    

    /// <summary>
    /// Parented to monsterBreathImage at a fixed offset of (-50, 390), so the particle follows the
    /// monster image, and drawn one depth above it. removeBloodHowlEffect leaves gFlag_BloodEye
    /// unchanged; bloodEyeSwitch sets it directly.
    /// </summary>
    private void addBloodHowlEffect()
    {
        string path = "Screen_Combat/runeEffect/Particle_BloodHowl";
        if (!displayedBloodEye)
        {
            displayedBloodEye = true;
            displayWarningMessage(Localization.Get("Combat_MessageBloodHowl"));
        }
        GameObject o = (GameObject)Resources.Load(path);
        gBloodHowlObject = NGUITools.AddChild(monsterBreathImage.gameObject, o);
        gBloodHowlObject.transform.localPosition = new Vector3(-50, 390, 0);
        gBloodHowlObject.GetComponent<UIWidget>().depth = monsterBreathImage.GetComponent<UIWidget>().depth + 1;

        gFlag_BloodEye = true;
    }

    private void removeBloodHowlEffect()
    {
        if (gBloodHowlObject != null)
        {
            Destroy(gBloodHowlObject);
        }
    }

    public void bloodEyeSwitch(bool sw)
    {
        gFlag_BloodEye = sw;
    }

    /// <summary>
    /// Each press while the capture debuff is on the player cuts its duration by one.
    /// </summary>
    public void runeEffect_Capture_press()
    {
        ShakeThin();
        Buffer buffer = Buffer.getBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE);

        if (buffer != null)
        {
            adjustBufferDuration(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE, -1);
        }
    }

    /// <summary>
    /// The robbed slot is zeroed both in this scene's field and in the global data before
    /// exitCombat(true).
    /// </summary>
    private void digSuccess()
    {
        displayWarningMessage(Localization.Get("Combat_MessageDigSuccess"));
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_escape);
        //trap effect when dig:rob the god's gift
        robbedGodGiftSlot = 0;
        GlobatData.gv().gRobbedGodGiftSlot = 0;
        exitCombat(true);
    }

    /// <summary>
    /// Same exit as runSuccess but without a message.
    /// </summary>
    private void deagonFearSuccess()
    {
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_escape);
        robbedGodGiftSlot = 0;
        GlobatData.gv().gRobbedGodGiftSlot = 0;
        exitCombat(true);
    }

    private void runSuccess()
    {
        displayWarningMessage(Localization.Get("Combat_MessageRunSuccess"));
        audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_escape);
        //trap effect when run away:rob the god's gift
        robbedGodGiftSlot = 0;
        GlobatData.gv().gRobbedGodGiftSlot = 0;
        exitCombat(true);
    }

    /// <summary>
    /// Copies the prefab's position and rotation onto the new instance and plays the transfer
    /// effect. Setting combatFinish stops the press callbacks above. BGM and items are stopped at
    /// once, and the scene change comes 3 seconds later through Invoke.
    /// </summary>
    private void addOutsiderTransferEffect()
    {
        if (!displayedOutsiderTransfer)
        {
            displayedOutsiderTransfer = true;
            displayWarningMessage(Localization.Get("Combat_MessageOutsiderTransfer"));
        }
        string animateObjectPath = "Animate/EffectP_OutsiderTransfer";
        Object o = Resources.Load(animateObjectPath);
        GameObject animObj = (GameObject)o;

        GameObject effectObj = NGUITools.AddChild(gRoot, animObj);
        effectObj.transform.localPosition =
            new Vector3(
                animObj.transform.localPosition.x,
                animObj.transform.localPosition.y,
                animObj.transform.localPosition.z);
        effectObj.transform.localRotation =
            new Quaternion(
                animObj.transform.rotation.x,
                animObj.transform.rotation.y,
                animObj.transform.rotation.z,
                animObj.transform.rotation.w);

        sflg_Dig_Success = true;//就是需要暂时停掉能量系统
        audio_manager.stopBGM();
        combatFinish = true;
        stopAllItemForExitCombat(false);
        Invoke("doOutsiderTransferEffect", 3f);
    }

    /// <summary>
    /// Picks one of five destinations at random, each with its own BGM. A result outside 1..5 falls
    /// back to the character summary with no BGM change. The transfer flag is set and adventure
    /// progress cleared before the level transition is started with the chosen scene's name.
    /// </summary>
    private void doOutsiderTransferEffect()
    {
        GlobatData.sceneList scene = GlobatData.sceneList.scene_CharacterSummary;
        int transferDest = GlobatData.rndValue(1, 5);
        switch (transferDest)
        {
            case 1:
                scene = GlobatData.sceneList.scene_SubScene_Arena;
                audio_manager.playBGM(audio_manager.BGMList.BGM_ARENA);
                break;
            case 2:
                scene = GlobatData.sceneList.scene_CharacterSummary;
                audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
                break;
            case 3:
                scene = GlobatData.sceneList.scene_Setting;
                audio_manager.playBGM(audio_manager.BGMList.BGM_MAIN_MENU);
                break;
            case 4:
                scene = GlobatData.sceneList.scene_StoreList;
                audio_manager.playBGM(audio_manager.BGMList.BGM_SHOP_MENU);
                break;
            case 5:
                scene = GlobatData.sceneList.scene_SubScene_Bar;
                audio_manager.playBGM(audio_manager.BGMList.BGM_BAR);
                break;
        }
        GlobatData.gv().isBeenTransfer = true;
        string sceneText = GlobatData.getSceneName(scene);
        GlobatData.clearAdventureProgress();
        GlobatData.gv().isReturnFromExplore = false;
        GlobatData.setLevelTranslation(0f, 0.5f, 1f, sceneText);
    }

}
