/*
 * Picks the god gift a defeated monster drops, or GOD_GIFT_NONE. The seal watcher always yields
 * the god gift matching its crystal colour, once the ancient seal is done and that gift is not at
 * its maximum. Every other monster first gets a rank-adjusted level and a drop divider. It then
 * passes a first-gift tutorial gate and a random roll. Last, it draws evenly from a candidate list
 * that grows with the adjusted level and depends on monster type.
 */
using UnityEngine;
using System.Collections.Generic;

//===================================================
// モンスター用クラス
//===================================================
public partial class Monster : Player
{
    public static GodGift.GodGiftList getMonsterGodGiftLoot(Monster mon)
    {
        if(mon.ID == Monster.MonsterList.MON999_SEAL_WATCHER)
        {
            GodGift.GodGiftList godGift = GodGift.GodGiftList.GOD_GIFT_NONE;
            // A crystal type with no case here leaves godGift as GOD_GIFT_NONE, so the method then
            // returns NONE either way.
            switch(mon.crystalType)
            {
                case GlobatData.crystalType.CRYSTAL_RED: {
                    godGift = GodGift.GodGiftList.GOD_GIFT_GOD_RED;
                } break;
                case GlobatData.crystalType.CRYSTAL_BLUE: {
                    godGift = GodGift.GodGiftList.GOD_GIFT_GOD_BLUE;
                } break;
                case GlobatData.crystalType.CRYSTAL_GREEN: {
                    godGift = GodGift.GodGiftList.GOD_GIFT_GOD_GREEN;
                } break;
                case GlobatData.crystalType.CRYSTAL_PURPLE: {
                    godGift = GodGift.GodGiftList.GOD_GIFT_GOD_PURPLE;
                } break;
                case GlobatData.crystalType.CRYSTAL_WHITE: {
                    godGift = GodGift.GodGiftList.GOD_GIFT_GOD_WHITE;
                } break;
                case GlobatData.crystalType.CRYSTAL_YELLOW: {
                    godGift = GodGift.GodGiftList.GOD_GIFT_GOD_YELLOW;
                } break;
            }
            // Both conditions must hold, so before ancientSealDone is set the seal watcher drops
            // nothing even if the gift is still collectable.
            if(!GodGift.checkHasMaxNumberGodGift(godGift) && GlobatData.gv().ancientSealDone)
            {
                return godGift;
            }
            else
            {
                return GodGift.GodGiftList.GOD_GIFT_NONE;
            }
        }
        else
        {
    		// Removes the rank's level bonus so the tier thresholds below compare the monster's
    		// underlying level; an elite of level 30 becomes 25.
    		float checkLevel = mon.level;
    		if( mon.rank == Monster.MonsterRank.MON_RANK_OVERLORD )
    			checkLevel -= Monster.MON_ADD_LEVEL_OVERLORD;
    		else if( mon.rank == Monster.MonsterRank.MON_RANK_LEADER )
    			checkLevel -= Monster.MON_ADD_LEVEL_LEADER;
            else if(mon.rank == Monster.MonsterRank.MON_RANK_ELITE)
                checkLevel -= 5.0f;
    		
    		// The drop roll succeeds once in probDivider draws, so a smaller divider means more
    		// drops.
    		int probDivider = 10;
            // Set before the rank checks so that an elite, leader or overlord rank overrides it; a
            // normal-rank monster keeps 5 after returning from the endless tower.
            if (GlobatData.gv().isReturnFromEndlessTower)
                probDivider = 5;
            if(mon.rank == Monster.MonsterRank.MON_RANK_ELITE)
                probDivider = 5;
    		else if(mon.rank == Monster.MonsterRank.MON_RANK_LEADER)
    			probDivider = 4;
    		else if(mon.rank == Monster.MonsterRank.MON_RANK_OVERLORD || mon.spType == Monster.SpecialMonster.MON_SP_ENDLESS_TOWER)
    			probDivider = 2;
    		    		
            // Until the first-gift guide bit is set no random roll happens at all, so probDivider
            // has no effect here.
            if(!GlobatData.ChkGameGuide03Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_GOD_GIFT))
            {
                // The first gift is always dry skin, and only when the player has a god, is not on
                // the final stage and holds no adventure god gifts yet; otherwise nothing drops.
                if(GlobatData.getPlayerGod() != -1 && 
                    !GlobatData.gv().isFinalStage && 
                    GlobatData.gv().adventure_GogGift.Count == 0)
                    return GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN;
                return GodGift.GodGiftList.GOD_GIFT_NONE;
            }
            // The index draw at the end passes Count - 1 as its upper bound, which treats rndValue
            // as including both ends; on that reading a divider of 4 passes one roll in four.
            int		rndProb = GlobatData.rndValue( 1, probDivider );
            Debug.Log("GodGift rndProb = " + rndProb);
            if(rndProb != 1)
                return GodGift.GodGiftList.GOD_GIFT_NONE;
            
            // Candidates are added only while the player is below that gift's maximum, so fully
            // collected gifts never drop again.
            List<GodGift.GodGiftList> godGiftVec = new List<GodGift.GodGiftList>();

            if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_OTHER_BONE))
                godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_OTHER_BONE);
            if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN))
                godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_OTHER_DRY_SKIN);
            if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_OTHER_TOOTH))
                godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_OTHER_TOOTH);
            if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_OTHER_FANGS))
                godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_OTHER_FANGS);

            // The rank comparison depends on the declared order of MonsterRank; a monster of lower
            // rank can still qualify on adjusted level alone.
            if((mon.rank >= Monster.MonsterRank.MON_RANK_LEADER && checkLevel > MON_ADD_LEVEL_LEADER) || checkLevel > MON_ADD_LEVEL_OVERLORD)
            {
                if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_EVIL))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_EVIL);
                if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_PUPIL))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_PUPIL);
                if(!GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_STONE_WIND))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_STONE_WIND);
            }
            // Stones at this tier depend on monster type, so each type adds at most one of these
            // five.
            if((mon.rank >= Monster.MonsterRank.MON_RANK_LEADER && checkLevel > MON_ADD_LEVEL_OVERLORD) || checkLevel > Monster.HP_ADJUST_BASIS_LEVEL)
            {
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_BEAST && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_STONE_BLESS))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_STONE_BLESS);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_HUMANOID && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_STONE_SKY))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_STONE_SKY);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_STONE_LIGHT))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_STONE_LIGHT);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_UNDEAD && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_STONE_DARK))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_STONE_DARK);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_DEMON && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_STONE_STAR))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_STONE_STAR);
            }
            // The example elite with adjusted level 25 fails the plain level test here, since it
            // needs more than 25.
            if((mon.rank >= Monster.MonsterRank.MON_RANK_OVERLORD && checkLevel > Monster.HP_ADJUST_BASIS_LEVEL) || checkLevel > 25)
            {
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_BEAST && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_BEAST))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_BEAST);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_HUMANOID && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_HUMAN))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_HUMAN);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_MAGIC_CREATURE && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_OUTSIDER))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_OUTSIDER);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_UNDEAD && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_YINYANG))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_YINYANG);
                if(mon.Type == Monster.MonsterType.MONSTER_TYPE_DEMON && !GodGift.checkHasMaxNumberGodGift(GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC))
                    godGiftVec.Add(GodGift.GodGiftList.GOD_GIFT_EYE_MAGIC);
            }

            // Empty when every eligible gift is already at its maximum.
            if(godGiftVec.Count == 0)
                return GodGift.GodGiftList.GOD_GIFT_NONE;
            
            // Each remaining candidate has the same chance, so gifts from higher tiers get no
            // extra weight.
            return godGiftVec[GlobatData.rndValue(0, godGiftVec.Count - 1)];
        }
	}	
}
