/*
 * Picks the skill a combat monster uses on its turn, and can put some of a monster's skills back
 * into the ready state. monsterAI compares monster.ID against a fixed list and hands the monster
 * and player to one per-monster routine, falling back to monsterAI_General for unlisted IDs. Most
 * routines follow one pattern: return any forced skill, then roll against IQ, returning skill01
 * when the roll beats it. Otherwise they shuffle a candidate list and return the first skill with
 * coolDownCurrent == -1 whose rune group condition holds, still falling back to skill01. Routines
 * read cooldowns, buffers on both sides, HP and the global gGhoulFoodNumber, and change none of
 * them.
 */
using System;
using UnityEngine;

//Monster player
public partial class Monster : Player
{
    /// <summary>
    /// Up to skillNumber entries are set to -1, the value the AI methods treat as ready to use. Null slots are
    /// skipped, so monsters with fewer than six skills are handled here.
    /// </summary>
    public static void resetMonsterSkillCD(Monster monster, int skillNumber)
    {
        // All six slots go in, including nulls, so the shuffle and the loop below see the same
        // fixed set whatever the monster actually owns.
        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05, monster.skill06};
        
        // Shuffling decides which skills are visited first, and so which ones are reset.
        Skill[] skillArray2 = shuffleSkill(skillArray);
        
        // The order is shuffled once, so every pass walks the same order and resets the first
        // skill still on cooldown. Example: skillNumber 2, shuffled order s4, s1, s6 with s4 at
        // -1, s1 at 2 and s6 at 3: pass one resets s1, pass two resets s6. Zero or a negative
        // count does nothing, and passes left over once every skill is at -1 reset nothing.
        for(int i=0; i<skillNumber; i++)
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill == null) continue;
                if(skill.coolDownCurrent != -1)
                {
                    Debug.Log("resetMonsterSkillCD: "+skill.r1);
                    skill.coolDownCurrent = -1;
                    // Leaving the inner loop here limits each outer pass to one reset; without it
                    // a single pass would reset every skill.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the skill chosen for this turn. IDs are tested in order and the first match wins, so
    /// moving a branch changes nothing unless two branches test the same ID. controlScript is
    /// forwarded only to the Shadow Blader and Animated Tikui routines.
    /// </summary>
    public static Skill monsterAI(Monster monster, Player player, sceneCtl_combat controlScript)
    {
        // Several branches send two IDs to one routine, as here, so a change inside a shared
        // routine affects both monsters.
        if(monster.ID == Monster.MonsterList.MON017_GHOST || monster.ID == Monster.MonsterList.MON018_AGED_GHOST)
        {
            return monsterAI_MON017_GHOST(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON020_CANNIBAL_PLANT)
        {
            return monsterAI_MON020_CANNIBAL_PLANT(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON024_UNDEAD_MINER)
        {
            return monsterAI_MON024_UNDEAD_MINER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON026_GHOUL || monster.ID == Monster.MonsterList.MON089_MUTATION_GHOUL)
        {
            return monsterAI_MON026_GHOUL(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON028_GIANT_CAVE_SPIDER || monster.ID == Monster.MonsterList.MON067_FLAME_SPIDER)
        {
            return monsterAI_MON028_GIANT_CAVE_SPIDER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON030_CRUEL_FOREMAN)
        {
            return monsterAI_MON030_CRUEL_FOREMAN(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON043_GOBLIN_WARRIOR)
        {
            return monsterAI_MON043_GOBLIN_WARRIOR(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON042_OGRE || monster.ID == Monster.MonsterList.MON083_DIRE_OGRE)
        {
            return monsterAI_MON042_OGRE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON060_WILL_O_THE_WISP || monster.ID == Monster.MonsterList.MON088_RESTLESS_SOUL)
        {
            return monsterAI_MON060_WILL_O_THE_WISP(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON064_HILL_GIANT)
        {
            return monsterAI_MON064_HILL_GIANT(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON068_IRON_GOLEM)
        {
            return monsterAI_MON068_IRON_GOLEM(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON070_EVIL_EYE)
        {
            return monsterAI_MON070_EVIL_EYE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON096_VENOM_ZOMBIE)
        {
            return monsterAI_MON096_VENOM_ZOMBIE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON097_TREEFOLK)
        {
            return monsterAI_MON097_TREEFOLK(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON099_STONE_GOLEM)
        {
            return monsterAI_MON099_STONE_GOLEM(monster, player);
        }

        else if(monster.ID == Monster.MonsterList.MON102_SUCCUBUS)
        {
            return monsterAI_MON102_SUCCUBUS(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON103_CAT_SITH)
        {
            return monsterAI_MON103_CAT_SITH(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON109_LIZARD_WITCH_DOCTOR)
        {
            return monsterAI_MON109_LIZARD_WITCH_DOCTOR(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON110_SPECTER)
        {
            return monsterAI_MON110_SPECTER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON113_MANEATING_PLANT)
        {
            return monsterAI_MON113_MANEATING_PLANT(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON123_MIDNIGHT_TROLL)
        {
            return monsterAI_MON123_MIDNIGHT_TROLL(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON141_DEATH_CLAW)
        {
            return monsterAI_MON141_DEATH_CLAW(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON145_KILLER_JOKER)
        {
            return monsterAI_MON145_KILLER_JOKER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON146_EXECUTIONER)
        {
            return monsterAI_MON146_EXECUTIONER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON147_ENCHANTER)
        {
            return monsterAI_MON147_ENCHANTER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON149_DEATHBRINGER)
        {
            return monsterAI_MON149_DEATHBRINGER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON152_GHAST)
        {
            return monsterAI_MON152_GHAST(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON155_GOBLIN_ENGINEER)
        {
            return monsterAI_MON155_GOBLIN_ENGINEER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON164_ORC_SHAMAN)
        {
            return monsterAI_MON164_ORC_SHAMAN(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON161_ORC_GENERAL)
        {
            return monsterAI_MON161_ORC_GENERAL(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON133_ARCHELON)
        {
            return monsterAI_MON133_ARCHELON(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON173_TWISTED_GIANT)
        {
            return monsterAI_MON173_TWISTED_GIANT(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON176_CLEAVER_SPIDER)
        {
            return monsterAI_MON176_CLEAVER_SPIDER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON178_HIVE_SPIDER)
        {
            return monsterAI_MON178_HIVE_SPIDER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON179_BAD_EIGHT_FEET)
        {
            return monsterAI_MON179_BAD_EIGHT_FEET(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON180_HUMAN_ROBBER)
        {
            return monsterAI_MON180_HUMAN_ROBBER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON186_HARPY_QUEEN || monster.ID == Monster.MonsterList.MON135_WYVERN)
        { 
            return monsterAI_MON186_HARPY_QUEEN(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON188_ENT)
        {
            return monsterAI_MON188_ENT(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON189_REAPER)
        {
            return monsterAI_MON189_REAPER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON193_SUCCUBUS)
        {
            return monsterAI_MON193_SUCCUBUS(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON195_WRAITH)
        {
            return monsterAI_MON195_WRAITH(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON196_DEATH_SPECTER)
        {
            return monsterAI_MON196_DEATH_SPECTER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON201_SEARING_SPIDER)
        {
            return monsterAI_MON201_SEARING_SPIDER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON204_PATHOGENER)
        {
            return monsterAI_MON204_PATHOGENER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON205_OMINOUS_OGRE)
        {
            return monsterAI_MON205_OMINOUS_OGRE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON206_LICH)
        {
            return monsterAI_MON206_LICH(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON208_CRYSTAL_CENTIPEDE)
        {
            return monsterAI_MON208_CRYSTAL_CENTIPEDE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON134_HELL_FLAME)
        {
            return monsterAI_MON134_HELL_FLAME(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON219_SHADOW_BLADER)
        {
            return monsterAI_MON219_SHADOW_BLADER(monster, player, controlScript);
        }
        else if(monster.ID == Monster.MonsterList.MON222_ORC_EXILE)
        {
            return monsterAI_MON222_ORC_EXILE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON235_GIANT)
        {
            return monsterAI_MON235_GIANT(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON241_CHLORELLA_SLIME)
        {
            return monsterAI_MON241_CHLORELLA_SLIME(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON246_CRYSTAL_PHASER)
        {
            return monsterAI_MON246_CRYSTAL_PHASER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON255_NEFARIOUS_EYE)
        {
            return monsterAI_MON255_NEFARIOUS_EYE(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON261_GREED_DEVIL)
        {
            return monsterAI_MON261_GREED_DEVIL(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON266_HOLY_APOSTLE_AJORAH || monster.ID == Monster.MonsterList.MON270_CLONE_AJORAH)
        {
            return monsterAI_MON266_HOLY_APOSTLE_AJORAH(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON999_SEEGUL_EMPEROR)
        {
            return monsterAI_MON999_SEEGUL_EMPEROR(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON139_OUTSIDER || monster.ID == Monster.MonsterList.MON151_OUTSIDER_WALKER)
        {
            return monsterAI_MON139_OUTSIDER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON999_GOBLIN_MARAUDER)
        {
            return monsterAI_MON999_GOBLIN_MARAUDER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON999_ANIMATED_TIKUI)
        {
            return monsterAI_MON999_ANIMATED_TIKUI(monster, player, controlScript);
        }
        else if(monster.ID == Monster.MonsterList.MON999_OUTSIDER_WATCHER)
        {
            return monsterAI_MON999_OUTSIDER_WATCHER(monster, player);
        }
        else if(monster.ID == Monster.MonsterList.MON999_TEST_MON)
        {
            return monsterAI_Test(monster, player);
        }
        
        
        else
        {
            // Any ID not listed above is handled by monsterAI_General.
            return monsterAI_General(monster, player);
        }
    }
        
        
    /// <summary>
    /// Ghost and Aged Ghost. Below half HP the IQ roll is overridden, skill03 is preferred when
    /// ready, and self-buffs are only allowed then. While the player carries the fluster debuff,
    /// skill01 is returned.
    /// </summary>
    static Skill monsterAI_MON017_GHOST(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        // A negative IQ would wrap to a very large uint in this cast, so the roll below could
        // never beat it.
        uint iqRate = (uint) monster.IQ;

        // The roll is compared against IQ as a percentage. Example: IQ 70 and roll 85 give 70 < 85
        // and return skill01; a roll of 70 or less takes the smarter branch.
        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        //if monster hp < 50% then always choose by IQ logic.
        if(monster.hp < monster.maxHp/2)
        {
            // maxHp/2 is integer division: with maxHp 101 the threshold is 50, so hp 49 qualifies
            // and hp 50 does not.
            iqRate = 100;
        }

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            // skill03 is returned before the shuffle, so at low HP it wins over every other ready
            // skill.
            if(monster.hp < monster.maxHp/2 && monster.skill03.coolDownCurrent == -1) return monster.skill03;
            
            // This check comes before the loop, so while the player has this debuff no other skill
            // is considered, even when ready.
            if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_MON_DEBUFFER_DCN_MD_FLUSTER))
            {
                return monster.skill01;  
            }
            
            //init skill array
            Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05, monster.skill06};
            //shuffle skill
            Skill[] skillArray2 = shuffleSkill(skillArray);

            // Unlike resetMonsterSkillCD there is no null check, so every one of the six slots
            // must hold a skill; reading coolDownCurrent on a null slot throws
            // NullReferenceException.
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    // Because of the hp condition, a buff skill above half HP is skipped and the
                    // loop moves on to the next shuffled skill.
                    if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1) && monster.hp < monster.maxHp/2)
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                }
            }
            
            // Reached when no skill qualifies; skill01 is returned without checking its cooldown.
            return result;
        }
    }
    
    /// <summary>
    /// Cannibal Plant. The loop only sees skills 1 to 3 and takes attacks or debuffs the player
    /// lacks; skill04 comes only from the low-HP rule, and skill05 and skill06 are never returned.
    /// </summary>
    static Skill monsterAI_MON020_CANNIBAL_PLANT(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        //if monster hp < 50% then always choose by IQ logic.
        if(monster.hp < monster.maxHp/2)
        {
            iqRate = 100;
        }

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            // skill04 is not in the shuffled pool, so this is its only route.
            if(monster.hp < monster.maxHp/2 && monster.skill04.coolDownCurrent == -1) return monster.skill04;
            
            //init skill array
            Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03};
            //shuffle skill
            Skill[] skillArray2 = shuffleSkill(skillArray);

            // A buff rune in the pool is never chosen here, because the branches below cover only
            // attack and debuff groups.
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                }
            }
            
            return result;
        }
    }
    
    /// <summary>
    /// Undead Miner. The candidate pool is built before the IQ roll, and skill02 joins it only when
    /// the player's blocking is above HP_ADJUST_BASIS_LEVEL.
    /// </summary>
    static Skill monsterAI_MON024_UNDEAD_MINER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill03, monster.skill04};
        // When the player's blocking is at or below the level, skill02 is never returned by this
        // routine.
        if(player.blocking > HP_ADJUST_BASIS_LEVEL)
        {
            skillArray = skillArray.AddItemToArray(monster.skill02);
        }
        Skill[] skillArray2 = shuffleSkill(skillArray);

        // The pool is shuffled even when this roll returns skill01 and the pool goes unused.
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            // Candidates are accepted in shuffled order: any ready attack, a debuff the player
            // lacks or a buff the monster lacks; duplicates of an active effect are skipped.
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster,skill.r1))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    
    /// <summary>
    /// Ghoul and Mutation Ghoul. skill03 is forced by the global food counter; the rest follows the
    /// shared pattern over skills 1, 2 and 4.
    /// </summary>
    static Skill monsterAI_MON026_GHOUL(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill04};
        // This runs before the IQ roll and ignores skill03's cooldown, so with a counter of 3 or
        // more skill03 is returned every turn until the counter drops. A value of exactly 2 does
        // not trigger it.
        if(GlobatData.gv().gGhoulFoodNumber > 2) return monster.skill03;
        Skill[] skillArray2 = shuffleSkill(skillArray);
        
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster,skill.r1))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    
    /// <summary>
    /// Ghast. Same as the ghoul routine, with skill05 in the pool and recovery runes allowed as
    /// well.
    /// </summary>
    static Skill monsterAI_MON152_GHAST(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill04, monster.skill05};
        // Same global counter rule as the ghoul: above 2, skill03 is returned before the roll and
        // without a cooldown check.
        if(GlobatData.gv().gGhoulFoodNumber > 2) return monster.skill03;
        Skill[] skillArray2 = shuffleSkill(skillArray);
        
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsRecoveryGroup(skill.r1) && ChkRecoverSkillCondition(skill, monster, player))
                    {
                        // Recovery skills are taken only when ChkRecoverSkillCondition agrees, so
                        // its decision is the only gate besides the cooldown.
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    /// <summary>
    /// Giant Cave Spider and Flame Spider. A poisoned player can trigger skill06, and a ready
    /// skill05 always goes first; only then does the IQ roll apply.
    /// </summary>
    static Skill monsterAI_MON028_GIANT_CAVE_SPIDER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05};
        Skill[] skillArray2 = shuffleSkill(skillArray);

        // Two random values are drawn on this path: this 1-to-2 roll, tested for 2, and the IQ
        // roll above; skill06 is returned without checking its cooldown.
        if(Buffer.checkHasAnyPoison(player) && GlobatData.rndValue(1,2)==2)
        {
            return monster.skill06;
        }
        // This precedes the IQ roll, so whenever skill05 is ready it is used regardless of IQ. It
        // also means skill05 is always on cooldown when the loop below runs, so it is skipped
        // there.
        if(monster.skill05.coolDownCurrent == -1) return monster.skill05;
            
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                // Buff, debuff, attack and recovery branches are tested in this order for each
                // skill; the first shuffled skill passing any one of them is returned.
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsRecoveryGroup(skill.r1) && ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    
    /// <summary>
    /// Cruel Foreman. skill03 is forced at low HP; otherwise heals, missing buffs or debuffs, and
    /// attacks are picked from skills 1 to 4.
    /// </summary>
    static Skill monsterAI_MON030_CRUEL_FOREMAN(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04};
        Skill[] skillArray2 = shuffleSkill(skillArray);

        // maxHp*0.5 is a floating-point half, unlike the maxHp/2 used elsewhere: with maxHp 101
        // the threshold is 50.5, so hp 50 qualifies here.
        if(monster.skill03.coolDownCurrent == -1 && monster.hp < monster.maxHp*0.5) return monster.skill03;
        
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    // The enhanced rune for the skill's level supplies the heal power used on the
                    // next line.
                    Rune rune =  Rune.getEnhancedRune(skill.r1, skill.r1Lv); //enhanced rune
                    // A heal is used only when more HP is missing than it restores. Example: maxHp
                    // 200, hp 120, power 50 gives 80 > 50, so it heals; with hp 150 the gap is 50,
                    // not greater, and the skill is passed over.
                    if(Rune.runeIsHealGroup(skill.r1) && monster.maxHp - monster.hp > rune.power)
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    /// <summary>
    /// Goblin Warrior. skill05 enters the pool only after real damage, and skill02 is forced while
    /// the monster holds the counter-attack buff.
    /// </summary>
    static Skill monsterAI_MON043_GOBLIN_WARRIOR(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04};
        // 40 is an absolute HP gap, not a fraction: maxHp 100 with hp 59 adds skill05, hp 60 does
        // not.
        if(monster.maxHp - monster.hp > 40 ) skillArray = skillArray.AddItemToArray(monster.skill05);
        Skill[] skillArray2 = shuffleSkill(skillArray);
        
        // Checked before the IQ roll, so a ready skill02 is always used while the monster carries
        // the counter-attack buff.
        if(Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_BUFFER_DCN_COUNTER_ATTACK) && monster.skill02.coolDownCurrent == -1) return monster.skill02;
        
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    Rune rune =  Rune.getEnhancedRune(skill.r1, skill.r1Lv); //enhanced rune
                    // No debuff branch exists in this chain, so a debuff skill in the pool is
                    // never returned by the loop.
                    if(Rune.runeIsHealGroup(skill.r1) && monster.maxHp - monster.hp > rune.power)
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    
    /// <summary>
    /// Ogre and Dire Ogre. The IQ roll comes first; only on the smart branch can skill03 be forced,
    /// and the loop accepts buffs the monster lacks or attacks.
    /// </summary>
    static Skill monsterAI_MON042_OGRE(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            //init skill array
            Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05, monster.skill06};
            //shuffle skill
            Skill[] skillArray2 = shuffleSkill(skillArray);
            
            // The delayed-pain rune is a debuff, but here it is looked up on the monster itself;
            // while it is on the monster and skill03 is ready, skill03 goes before the shuffled
            // loop.
            if(monster.skill03.coolDownCurrent == -1 && Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_DELAYED_PAIN) ) return monster.skill03;
            
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                // This logs once for each ready skill examined, before its rune is checked.
                Debug.Log("check "+skill.r1);
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    
    /// <summary>
    /// Will-o'-the-Wisp and Restless Soul. One of skills 1 to 4 is picked by a single random index;
    /// IQ, cooldowns and buffs play no part.
    /// </summary>
    static Skill monsterAI_MON060_WILL_O_THE_WISP(Monster monster, Player player)
    {
        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04};
        // The index feeds a four-element array, so the roll must stay within 0 to 3.
        int position = GlobatData.rndValue(0,3);
        return skillArray[position];
    }
    
    /// <summary>
    /// Outsider and Outsider Walker. skill01 only appears as the fallback; the loop works over
    /// skills 2 to 4 and skips empty slots.
    /// </summary>
    static Skill monsterAI_MON139_OUTSIDER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            //init skill array
            Skill[] skillArray = new Skill[]{monster.skill02, monster.skill03, monster.skill04};
            //shuffle skill
            Skill[] skillArray2 = shuffleSkill(skillArray);

            foreach(Skill skill in skillArray2)
            {
                // Null slots are skipped, so an outsider with fewer than four skills still works
                // here.
                if(skill == null) continue;
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    Rune rune =  Rune.getEnhancedRune(skill.r1, skill.r1Lv); //enhanced rune
                    // The same heal-gap rule as the foreman: heal only when missing HP exceeds the
                    // enhanced rune's power.
                    if(Rune.runeIsHealGroup(skill.r1) && monster.maxHp - monster.hp > rune.power)
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        // Blood bolt is an attack the monster may only use while its HP is above
                        // the rune's power. Example: power 30 and hp 30 fails, so the loop moves
                        // on to the next shuffled skill.
                        if(skill.r1 == Rune.RuneGameList.RUNE_ATTACK_DMG_BLOOD_BOLT)
                        {
                            // rune5 is looked up with the same rune and level as rune above, so it
                            // carries the same power.
                            Rune rune5 =  Rune.getEnhancedRune(skill.r1, skill.r1Lv); //enhanced rune
                            if(monster.hp > rune5.power) return skill;
                        }
                        else
                        {
                            return skill;
                        }
                        
                    }
                }
            }
            return result;
        }
    }
    
    /// <summary>
    /// Outsider Watcher. A first roll can return skill01 directly; otherwise any of the six slots
    /// is picked at random, skill01 included. No cooldown, IQ or null check applies.
    /// </summary>
    static Skill monsterAI_MON999_OUTSIDER_WATCHER(Monster monster, Player player)
    {
        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05, monster.skill06};
        if(GlobatData.rndValue(1,4) == 1) return monster.skill01;
        // The index feeds a six-element array, so the roll must stay within 0 to 5.
        int position = GlobatData.rndValue(0,5);
        return skillArray[position];
    }
    
    /// <summary>
    /// Hill Giant. skill03 joins the pool only while the player carries the capture debuff; the
    /// rest follows the shared pattern, with recovery allowed.
    /// </summary>
    static Skill monsterAI_MON064_HILL_GIANT(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill04};
        // Without capture on the player, skill03 is never returned by this routine.
        if(Buffer.checkHasBuffer(player,Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE)) 
        {
            Debug.Log("has RUNE_MON_DEBUFFER_DIR_CAPTURE");
            skillArray = skillArray.AddItemToArray(monster.skill03);
        }
        Skill[] skillArray2 = shuffleSkill(skillArray);

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsRecoveryGroup(skill.r1) && ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    /// <summary>
    /// Iron Golem. skill04 is forced at low absolute HP until the self-destruction buff is present;
    /// after that the IQ-based pattern applies.
    /// </summary>
    static Skill monsterAI_MON068_IRON_GOLEM(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        // 150 is a fixed HP value, not a share of maxHp. Once self-destruction is on the monster
        // this branch stops firing, even if hp stays below 150.
        if(monster.hp < 150 && !Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION))
        {
            Debug.Log("monsterAI_MON068_IRON_GOLEM skill04");
            return monster.skill04;
        }

        // The roll is drawn only after the self-destruction check, so no random value is used on
        // the forced path.
        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill05};
            // skill03 joins the pool only while the player carries the search-enemy debuff.
            if(Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SEARCH_ENEMY)) skillArray = skillArray.AddItemToArray(monster.skill03);
            Skill[] skillArray2 = shuffleSkill(skillArray);
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    // In this routine debuffs are tested before buffs and attacks, but the
                    // shuffled order still decides which skill is seen first.
                    if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    /// <summary>
    /// Evil Eye. The loop over skills 1 to 5 takes attacks, recovery when ChkRecoverSkillCondition
    /// allows it, or heals by the heal-gap rule; buffs and debuffs are not considered.
    /// </summary>
    static Skill monsterAI_MON070_EVIL_EYE(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill03, monster.skill04, monster.skill05};

            Skill[] skillArray2 = shuffleSkill(skillArray);
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    // The enhanced rune is looked up for every ready skill, though only the heal
                    // branch reads its power.
                    Rune rune =  Rune.getEnhancedRune(skill.r1, skill.r1Lv); //enhanced rune
                    if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsRecoveryGroup(skill.r1) && ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsHealGroup(skill.r1) && monster.maxHp - monster.hp > rune.power)
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    /// <summary>
    /// Venom Zombie. skill03 can be forced against a poisoned player; the rest follows the shared
    /// pattern over skills 1, 2, 4 and 5, so skill06 is never returned.
    /// </summary>
    static Skill monsterAI_MON096_VENOM_ZOMBIE(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill02, monster.skill04, monster.skill05};
        Skill[] skillArray2 = shuffleSkill(skillArray);

        // A 1-to-2 roll tested for 2 decides this; skill03 is returned before the IQ roll and
        // without a cooldown check.
        if(Buffer.checkHasAnyPoison(player) && GlobatData.rndValue(1,2)==2)
        {
            return monster.skill03;
        }
            
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsRecoveryGroup(skill.r1) && ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
    
    
    /// <summary>
    /// Treefolk. skill02 joins the pool only when the player has a heal rune, skill05 is forced at
    /// low HP, and otherwise the shared pattern runs over skills 1, 3, 4 and 6.
    /// </summary>
    static Skill monsterAI_MON097_TREEFOLK(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint iqRate = (uint) monster.IQ;

        uint randomResult = (uint) GlobatData.rndValue(1, 100);

        Skill[] skillArray = new Skill[]{monster.skill01, monster.skill03, monster.skill04, monster.skill06};
        // Rune.hasHealRune is asked about the player, not the monster, so skill02 is only a
        // candidate against players holding a heal rune.
        if(Rune.hasHealRune(player)) skillArray = skillArray.AddItemToArray(monster.skill02);
        Skill[] skillArray2 = shuffleSkill(skillArray);

        // This precedes the IQ roll, so below half HP a ready skill05 is always used; skill05 is
        // not in the pool and has no other route.
        if(monster.hp < monster.maxHp/2 && monster.skill05.coolDownCurrent == -1) return monster.skill05;
        if(iqRate < randomResult )
        {
            return result;
        }
        else
        {
            foreach(Skill skill in skillArray2)
            {
                if(skill.coolDownCurrent != -1) continue;
                if(skill.r1 != Rune.RuneGameList.NONE)
                {
                    if(Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player,skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    else if(Rune.runeIsRecoveryGroup(skill.r1) && ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
            return result;
        }
    }
}
