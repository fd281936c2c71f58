/*
 * Picks the skill a monster uses against a player on its turn, with one static selector per
 * monster kind. Each selector defaults to skill01 and draws a roll from GlobatData.rndValue(1,
 * 100). When the monster's IQ is below that roll it returns skill01, so a higher IQ lets the rest
 * of the selector run more often. Otherwise it builds a candidate array from the monster's skill
 * slots, adding slots when battle conditions hold, reorders it with shuffleSkill, and walks it.
 * The walk returns the first skill whose coolDownCurrent is exactly -1, whose r1 rune is not
 * RUNE_MON_NOACTION, and whose rune group passes a group test against the monster's or the
 * player's buffers. Many selectors also return a fixed slot before the walk, triggered by a
 * fraction of maxHp or by the player's buffers; when that check comes before the IQ comparison it
 * fires whatever the roll.
 */
using System;
using UnityEngine;

public partial class Monster : Player
{
    /// <summary>
    /// Chooses the Stone Golem's skill. The IQ comparison comes first, so a failed roll skips both
    /// the optional slots and the walk. Its walk tests the debuffer group before the buffer group
    /// and has no recovery or heal test.
    /// </summary>
    private static Skill monsterAI_MON099_STONE_GOLEM(Monster monster, Player player)
    {
        // skill01 is both the answer on a failed roll and the fallback when the walk finds
        // nothing.
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        // With IQ 60, a roll of 75 gives 60 < 75 and skill01 is returned, while a roll of 40
        // passes the gate. An IQ that no roll exceeds never takes this exit.
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        // These are the base candidates. skill03 and skill06 join only when the conditions below
        // hold, so otherwise this selector can never pick them.
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill04,
            monster.skill05
        };
        // skill03 is added only while the player carries the RUNE_MON_DEBUFFER_DIR_SEARCH_ENEMY
        // buffer.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SEARCH_ENEMY))
        {
            array = array.AddItemToArray(monster.skill03);
        }
        // skill06 needs a count of at least 2 from checkPlayerCDRuneNumber. With a count of 1 it
        // stays out of the list.
        if (checkPlayerCDRuneNumber(player) >= 2)
        {
            array = array.AddItemToArray(monster.skill06);
        }
        // The walk follows the order shuffleSkill returns, so among several eligible skills the
        // earliest one in that order wins.
        Skill[] array2 = shuffleSkill(array);
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            // Only a coolDownCurrent of exactly -1 qualifies. Any other value, including 0, skips
            // the skill.
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // A debuffer is worth casting only if the player lacks that rune's buffer, a
                    // buffer only if the monster lacks it, and an attack always. A skill failing
                    // one test falls through to the next test and then to the next candidate.
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
        }
        // Reached when no candidate qualifies, for example when every listed skill has a
        // coolDownCurrent other than -1.
        return result;
    }

    /// <summary>
    /// Chooses the Succubus's skill, with the IQ gate first. skill02 and skill03 are the
    /// conditional slots, and the walk uses the same three tests as the Stone Golem.
    /// </summary>
    private static Skill monsterAI_MON102_SUCCUBUS(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill04,
            monster.skill05,
            monster.skill06
        };
        // skill02 is offered only while the shared GlobatData.gv() flag isCastForgottenTouch is
        // false. This choice therefore depends on global state held outside the monster and the
        // player.
        if (!GlobatData.gv().isCastForgottenTouch)
        {
            array = array.AddItemToArray(monster.skill02);
        }
        // skill03 needs both conditions. With maxHp 1000 and hp 400, 400 < 500 holds, and skill03
        // is added only if the player's hp is also above 400.
        if (monster.hp < monster.maxHp / 2f && monster.hp < player.hp)
        {
            array = array.AddItemToArray(monster.skill03);
        }
        // As in every selector here, AddItemToArray's result is reassigned to array, and the
        // shuffled copy is what the loop walks.
        Skill[] array2 = shuffleSkill(array);
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Cat Sith's skill. skill02 is kept out of the candidate list and is reached only
    /// through the low-health check after the IQ gate.
    /// </summary>
    private static Skill monsterAI_MON103_CAT_SITH(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill03,
            monster.skill04,
            monster.skill05,
            monster.skill06
        };
        // The shuffle is taken before the low-health check, and its result goes unused when that
        // check returns.
        Skill[] array2 = shuffleSkill(array);
        // Unlike the other checks in this part of the class, this one accepts any coolDownCurrent
        // at or below 0, so both 0 and -1 qualify. With maxHp 600 the monster must be below 300
        // hp, and because the check follows the IQ gate it applies only on a passed roll.
        if (monster.hp < monster.maxHp / 2f && monster.skill02.coolDownCurrent <= 0f)
        {
            return monster.skill02;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            // The walk itself still requires exactly -1, as in the other selectors.
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Spider Queen's skill. The roll is drawn at the top but compared only after the
    /// poison check.
    /// </summary>
    private static Skill monsterAI_MON107_SPIDER_QUEEN(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill04,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // If the player has any poison and skill06's coolDownCurrent is -1, skill06 is returned
        // whatever the roll. skill06 is not in the candidate list, so this is its only route.
        if (Buffer.checkHasAnyPoison(player) && monster.skill06.coolDownCurrent == -1f)
        {
            return monster.skill06;
        }
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // This walk tests buffer before debuffer and adds a fourth test: a
                    // recovery-group skill qualifies when Monster.ChkRecoverSkillCondition accepts
                    // it for this monster and player.
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Lizard Witch Doctor's skill. Two low-health checks run before the IQ comparison,
    /// and skill03 and skill06 are reachable only through them.
    /// </summary>
    private static Skill monsterAI_MON109_LIZARD_WITCH_DOCTOR(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill04,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // Order matters because any hp below a third is also below a half, so skill03 is tried
        // first. With maxHp 900 and hp 250, both 250 < 450 and 250 < 300 hold, and skill03 wins
        // when its coolDownCurrent is -1.
        if (monster.hp < monster.maxHp / 2f && monster.skill03.coolDownCurrent == -1f)
        {
            return monster.skill03;
        }
        // skill06 is reached only when hp is under a third and skill03's coolDownCurrent is not
        // -1.
        if (monster.hp < monster.maxHp / 3f && monster.skill06.coolDownCurrent == -1f)
        {
            return monster.skill06;
        }
        // A failed roll still returns skill01 here, after the low-health checks have had their
        // chance.
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // The same four tests as the Spider Queen, in the order buffer, debuffer,
                    // attack, recovery.
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Specter's skill. skill03 is kept out of the candidates and is cast before the IQ
    /// comparison when hp is below half and its coolDownCurrent is -1.
    /// </summary>
    private static Skill monsterAI_MON110_SPECTER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill04,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // The comparison is strict. With maxHp 800, hp 399 triggers it and hp 400 does not.
        if (monster.hp < monster.maxHp / 2f && monster.skill03.coolDownCurrent == -1f)
        {
            return monster.skill03;
        }
        // From here on, only skill01 or one of the four shuffled candidates can be returned.
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Midnight Troll's skill. Both optional slots are added before the shuffle, and
    /// the IQ comparison follows.
    /// </summary>
    private static Skill monsterAI_MON123_MIDNIGHT_TROLL(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill05
        };
        // skill04 joins only while the player carries RUNE_MON_DEBUFFER_DIR_CAPTURE, and the log
        // line records each time that happens.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE))
        {
            Debug.Log("has RUNE_MON_DEBUFFER_DIR_CAPTURE");
            array = array.AddItemToArray(monster.skill04);
        }
        // Below half health skill03 becomes a candidate. Unlike the fixed low-health returns, it
        // still has to come up in the shuffled walk and pass its group test.
        if (monster.hp < monster.maxHp / 2f)
        {
            array = array.AddItemToArray(monster.skill03);
        }
        Skill[] array2 = shuffleSkill(array);
        // The candidate list is built and shuffled even when this exit is taken.
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the MON113 monster's skill. skill04 is reserved for the low-health return and is not
    /// among the candidates.
    /// </summary>
    private static Skill monsterAI_MON113_MANEATING_PLANT(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // Below half health, with skill04's coolDownCurrent at -1, skill04 is returned before the
        // IQ comparison, so even a low-IQ monster uses it.
        if (monster.hp < monster.maxHp / 2f && monster.skill04.coolDownCurrent == -1f)
        {
            return monster.skill04;
        }
        // Only after the low-health check does a failed roll fall back to skill01.
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Death Claw's skill, following the same shape as the MON113 selector but with a
    /// lower health threshold.
    /// </summary>
    private static Skill monsterAI_MON141_DEATH_CLAW(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // The threshold here is a fifth. With maxHp 1000, hp must be under 200 before skill04 is
        // returned.
        if (monster.hp < monster.maxHp / 5f && monster.skill04.coolDownCurrent == -1f)
        {
            return monster.skill04;
        }
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Killer Joker's skill. It has an unconditional-roll exit for skill05, then the IQ
    /// gate, then a three-test walk.
    /// </summary>
    private static Skill monsterAI_MON145_KILLER_JOKER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        // This check needs neither a roll nor a cooldown. While hp is below ENDLESS_CHIEF_BASE_HP
        // and the monster lacks the RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION buffer, skill05 is
        // returned, and since skill05 is not a candidate this is its only route.
        if (monster.hp < ENDLESS_CHIEF_BASE_HP && !Buffer.checkHasBuffer(monster, Rune.RuneGameList.RUNE_MON_BUFFER_OTH_SELF_DESTRUCTION))
        {
            Debug.Log("monsterAI_MON145_KILLER_JOKER skill05");
            return monster.skill05;
        }
        // Unlike most selectors here, the roll is drawn only after the skill05 check.
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill04
        };
        // skill03 is already in the base list, so this adds a second entry for it, giving it two
        // positions in the order the walk follows.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_SEARCH_ENEMY))
        {
            array = array.AddItemToArray(monster.skill03);
        }
        Skill[] array2 = shuffleSkill(array);
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // Debuffer is tested before buffer here, and the walk has no recovery-group
                    // test.
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Executioner's skill. skill02 and skill04 are conditional, and the IQ gate comes
    /// after the list is shuffled.
    /// </summary>
    private static Skill monsterAI_MON146_EXECUTIONER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill03,
            monster.skill05
        };
        // skill02 is offered only when the player's hp is below the power of skill02's rune at its
        // level, from Rune.getEnhancedRune. With power 300, a player at 250 hp adds it and one at
        // 300 does not.
        if (player.hp < Rune.getEnhancedRune(monster.skill02.r1, monster.skill02.r1Lv).power)
        {
            array = array.AddItemToArray(monster.skill02);
        }
        // skill04 joins only while the player carries RUNE_MON_DEBUFFER_DUR_BLEEDING.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING))
        {
            array = array.AddItemToArray(monster.skill04);
        }
        Skill[] array2 = shuffleSkill(array);
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Enchanter's skill, with the IQ gate first and a five-test walk that includes a
    /// heal test.
    /// </summary>
    private static Skill monsterAI_MON147_ENCHANTER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill04,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // The enhanced rune is looked up for every candidate that reaches this point,
                    // and its power is used only by the heal test below.
                    Rune enhancedRune = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
                    // This walk tests attack first. An attack candidate is therefore returned as
                    // soon as it comes up, ahead of the buffer and debuffer tests.
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    // A heal-group skill qualifies when the missing hp exceeds the rune's power.
                    // maxHp 1000, hp 600 and power 300 give 400 > 300 and pass, while hp 750 gives
                    // 250 and fails.
                    if (Rune.runeIsHealGroup(skill.r1) && (monster.maxHp - monster.hp) > enhancedRune.power)
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Deathbringer's skill. It takes the IQ gate first, then a low-health return, then
    /// the same five-test walk as the Enchanter.
    /// </summary>
    private static Skill monsterAI_MON149_DEATHBRINGER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill04,
            monster.skill06
        };
        // This low-health return comes after the IQ comparison, so it fires only on a passed roll.
        // skill05 is not among the candidates.
        if (monster.hp < monster.maxHp / 2f && monster.skill05.coolDownCurrent == -1f)
        {
            return monster.skill05;
        }
        Skill[] array2 = shuffleSkill(array);
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // The rune power found here feeds only the heal test at the end of this walk.
                    Rune enhancedRune = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsHealGroup(skill.r1) && (monster.maxHp - monster.hp) > enhancedRune.power)
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Orc Shaman's skill. A low-health return for skill04 precedes the IQ comparison.
    /// </summary>
    private static Skill monsterAI_MON164_ORC_SHAMAN(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill05,
            monster.skill06
        };
        Skill[] array2 = shuffleSkill(array);
        // Below a third of maxHp, with skill04's coolDownCurrent at -1, skill04 is returned before
        // the roll is compared. With maxHp 900 that means hp under 300.
        if (monster.hp < monster.maxHp / 3f && monster.skill04.coolDownCurrent == -1f)
        {
            return monster.skill04;
        }
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Goblin Engineer's skill. skill06 is held back for the low-health return.
    /// </summary>
    private static Skill monsterAI_MON155_GOBLIN_ENGINEER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill04,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // The threshold is a quarter. With maxHp 1200, hp must be under 300 to return skill06,
        // which is otherwise never a candidate.
        if (monster.hp < monster.maxHp / 4f && monster.skill06.coolDownCurrent == -1f)
        {
            return monster.skill06;
        }
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Orc General's skill. Two conditional slots depend on the player's hp and
    /// buffers.
    /// </summary>
    private static Skill monsterAI_MON161_ORC_GENERAL(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill03,
            monster.skill04,
            monster.skill06
        };
        // As in the Executioner selector, skill02 is offered only when the player's hp is below
        // the power of skill02's rune at its level.
        if (player.hp < Rune.getEnhancedRune(monster.skill02.r1, monster.skill02.r1Lv).power)
        {
            array = array.AddItemToArray(monster.skill02);
        }
        // skill05 joins while the player has any buffer, as judged by Buffer.checkHasAnyBuffer.
        if (Buffer.checkHasAnyBuffer(player))
        {
            array = array.AddItemToArray(monster.skill05);
        }
        Skill[] array2 = shuffleSkill(array);
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Archelon's skill. The IQ gate comes first, followed by two fixed returns and
    /// then the five-test walk.
    /// </summary>
    private static Skill monsterAI_MON133_ARCHELON(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        if (num < num2)
        {
            return result;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill04,
            monster.skill05,
            monster.skill06
        };
        // Both fixed returns follow the IQ comparison. The low-health one is checked first, so
        // when both apply skill03 wins over skill02. With maxHp 1000, hp must be under 500.
        if (monster.hp < monster.maxHp / 2f && monster.skill03.coolDownCurrent == -1f)
        {
            return monster.skill03;
        }
        // skill02 is chosen when the player's buf collection holds two or more entries and
        // skill02's coolDownCurrent is -1. It is not among the shuffled candidates.
        if (player.buf.Count >= 2 && monster.skill02.coolDownCurrent == -1f)
        {
            return monster.skill02;
        }
        Skill[] array2 = shuffleSkill(array);
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    // The walk uses the attack-first order with the heal test, as in the Enchanter
                    // selector.
                    Rune enhancedRune = Rune.getEnhancedRune(skill.r1, skill.r1Lv);
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsHealGroup(skill.r1) && (monster.maxHp - monster.hp) > enhancedRune.power)
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Twisted Giant's skill. skill04 and skill03 are conditional and are added before
    /// the IQ gate.
    /// </summary>
    private static Skill monsterAI_MON173_TWISTED_GIANT(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill05,
            monster.skill06
        };
        // skill04 joins only while the player carries RUNE_MON_DEBUFFER_DIR_CAPTURE, and the log
        // line records it.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DIR_CAPTURE))
        {
            Debug.Log("has RUNE_MON_DEBUFFER_DIR_CAPTURE");
            array = array.AddItemToArray(monster.skill04);
        }
        // A single count from checkPlayerCDRuneNumber is enough here to add skill03, compared with
        // two for the Stone Golem's skill06.
        if (checkPlayerCDRuneNumber(player) >= 1)
        {
            array = array.AddItemToArray(monster.skill03);
        }
        Skill[] array2 = shuffleSkill(array);
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Cleaver Spider's skill from at most four slots; skill05 and skill06 are never
    /// offered.
    /// </summary>
    private static Skill monsterAI_MON176_CLEAVER_SPIDER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill04
        };
        // skill03 is a candidate only while the player has some buffer. With none, the walk sees
        // three skills.
        if (Buffer.checkHasAnyBuffer(player))
        {
            array = array.AddItemToArray(monster.skill03);
        }
        Skill[] array2 = shuffleSkill(array);
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Hive Spider's skill. A poison-driven coin flip for skill06 comes before the IQ
    /// comparison.
    /// </summary>
    private static Skill monsterAI_MON178_HIVE_SPIDER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03,
            monster.skill04,
            monster.skill05
        };
        Skill[] array2 = shuffleSkill(array);
        // When the player has any poison, a second rndValue(1, 2) call decides whether skill06 is
        // returned. This path has no cooldown check and ignores the IQ roll.
        if (Buffer.checkHasAnyPoison(player) && GlobatData.rndValue(1, 2) == 2)
        {
            return monster.skill06;
        }
        // A player without poison, or a coin flip that misses, leads to the normal IQ gate.
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the MON179 monster's skill. Its list grows from three to five slots when the player
    /// is bleeding.
    /// </summary>
    private static Skill monsterAI_MON179_BAD_EIGHT_FEET(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill03
        };
        // Bleeding on the player adds both skill04 and skill05. Without it, only the first three
        // slots can be walked.
        if (Buffer.checkHasBuffer(player, Rune.RuneGameList.RUNE_MON_DEBUFFER_DUR_BLEEDING))
        {
            array = array.AddItemToArray(monster.skill04);
            array = array.AddItemToArray(monster.skill05);
        }
        Skill[] array2 = shuffleSkill(array);
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Chooses the Wraith's skill. skill02 and skill03 take priority over everything else,
    /// including the IQ roll.
    /// </summary>
    private static Skill monsterAI_MON195_WRAITH(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        // skill02 and then skill03 are returned whenever their coolDownCurrent is -1, ahead of the
        // IQ comparison. The shuffled walk therefore runs only when neither is at -1.
        if (monster.skill02.coolDownCurrent == -1f)
        {
            return monster.skill02;
        }
        if (monster.skill03.coolDownCurrent == -1f)
        {
            return monster.skill03;
        }
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill02,
            monster.skill04,
            monster.skill05,
            monster.skill06
        };
        Skill[] array2 = shuffleSkill(array);
        // The roll decides only between skill01 and the walk.
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        return result;
    }

    private static Skill monsterAI_MON180_HUMAN_ROBBER(Monster monster, Player player)
    {
        Skill result = monster.skill01;
        uint num = (uint)monster.IQ;
        uint num2 = (uint)GlobatData.rndValue(1, 100);
        Skill[] array = new Skill[]
        {
            monster.skill01,
            monster.skill03,
            monster.skill04,
            monster.skill05,
            monster.skill06
        };
        // skill02 is added only while skill04's coolDownCurrent differs from -1, that is, while
        // skill04 itself cannot pass the walk's cooldown test.
        if (monster.skill04.coolDownCurrent != -1f)
        {
            array = array.AddItemToArray(monster.skill02);
        }
        Skill[] array2 = shuffleSkill(array);
        if (num < num2)
        {
            return result;
        }
        Skill[] array3 = array2;
        for (int i = 0; i < array3.Length; i++)
        {
            Skill skill = array3[i];
            if (skill.coolDownCurrent == -1f)
            {
                if (skill.r1 != Rune.RuneGameList.RUNE_MON_NOACTION)
                {
                    if (Rune.runeIsBufferGroup(skill.r1) && !Buffer.checkHasBuffer(monster, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsDeBufferGroup(skill.r1) && !Buffer.checkHasBuffer(player, skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsAttackGroup(skill.r1))
                    {
                        return skill;
                    }
                    if (Rune.runeIsRecoveryGroup(skill.r1) && Monster.ChkRecoverSkillCondition(skill, monster, player))
                    {
                        return skill;
                    }
                }
            }
        }
        // Falls back to skill01 when no shuffled candidate passes its cooldown, rune and group
        // tests.
        return result;
    }
}
