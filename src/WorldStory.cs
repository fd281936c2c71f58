/*
 * Defines numbered world-story IDs grouped into five categories, builds a WorldStory with a
 * localized title and text for an ID, and picks a story the player does not have yet.
 * getFreeWorldStory shuffles the five category start markers. For each marker it asks
 * getFreeWorldStoryByType for the lowest-numbered ID in that category that
 * GlobatData.checkHaveStory reports as not owned and that worldStoryFilter accepts. STORY_TYPE_GOD
 * (value 0) also serves as the "nothing found" result at both levels. Because worldStoryFilter
 * rejects 0, a category with nothing free is skipped, and 0 comes back only when every category is
 * used up.
 */
using UnityEngine;

public class WorldStory {

    /// <summary>
    /// Each category opens with a marker (0, 1000, 2000, 3000, 4000) and closes with an _END marker
    /// one past its last story. The search loop walks from one marker to the other, so a new story
    /// placed after _END would never be offered. In geography, WS_GEOGRAPHY_000 is 1001 and
    /// WS_GEOGRAPHY_001 is pinned to 1002, so geography runs 1001–1048, WS_FORCE_001..037 runs
    /// 1049–1085, and STORY_TYPE_GEOGRAPHY_END is 1086, matching the bounds hard-coded in
    /// getWorldStoryByID.
    /// </summary>
    public enum WorldStoryID
    {
        STORY_TYPE_GOD = 0,

        WS_GOD_001,
        WS_GOD_002,
        WS_GOD_003,
        WS_GOD_004,
        WS_GOD_005,
        WS_GOD_006,
        WS_GOD_007,
        WS_GOD_008,
        WS_GOD_009,
        WS_GOD_010,
        WS_GOD_011,
        WS_GOD_012,
        WS_GOD_013,
        WS_GOD_014,
        WS_GOD_015,
        WS_GOD_016,
        WS_GOD_017,
        WS_GOD_018,
        WS_GOD_019,
        WS_GOD_020,
        WS_GOD_021,
        WS_GOD_022,
        WS_GOD_023,
        WS_GOD_024,
        WS_GOD_025,
        WS_GOD_026,
        WS_GOD_027,
        WS_GOD_028,
        WS_GOD_029,
        WS_GOD_030,
        WS_GOD_031,
        WS_GOD_032,
        WS_GOD_033,
        WS_GOD_034,
        WS_GOD_035,
        WS_GOD_036,
        WS_GOD_037,
        WS_GOD_038,
        WS_GOD_039,
        WS_GOD_040,
        WS_GOD_041,
        WS_GOD_042,
        WS_GOD_043,
        WS_GOD_044,
        WS_GOD_045,
        /// <summary>
        /// Implicit numbering makes this 46, one past WS_GOD_045.
        /// </summary>
        STORY_TYPE_GOD_END,

        STORY_TYPE_GEOGRAPHY = 1000,
        WS_GEOGRAPHY_000,
        WS_GEOGRAPHY_001 = 1002,
        WS_GEOGRAPHY_002,
        WS_GEOGRAPHY_003,
        WS_GEOGRAPHY_004,
        WS_GEOGRAPHY_005,
        WS_GEOGRAPHY_006,
        WS_GEOGRAPHY_007,
        WS_GEOGRAPHY_008,
        WS_GEOGRAPHY_009,
        WS_GEOGRAPHY_010,
        WS_GEOGRAPHY_011,
        WS_GEOGRAPHY_012,
        WS_GEOGRAPHY_013,
        WS_GEOGRAPHY_014,
        WS_GEOGRAPHY_015,
        WS_GEOGRAPHY_016,
        WS_GEOGRAPHY_017,
        WS_GEOGRAPHY_018,
        WS_GEOGRAPHY_019,
        WS_GEOGRAPHY_020,
        WS_GEOGRAPHY_021,
        WS_GEOGRAPHY_022,
        WS_GEOGRAPHY_023,
        WS_GEOGRAPHY_024,
        WS_GEOGRAPHY_025,
        WS_GEOGRAPHY_026,
        WS_GEOGRAPHY_027,
        WS_GEOGRAPHY_028,
        WS_GEOGRAPHY_029,
        WS_GEOGRAPHY_030,
        WS_GEOGRAPHY_031,
        WS_GEOGRAPHY_032,
        WS_GEOGRAPHY_033,
        WS_GEOGRAPHY_034,
        WS_GEOGRAPHY_035,
        WS_GEOGRAPHY_036,
        WS_GEOGRAPHY_037,
        WS_GEOGRAPHY_038,
        WS_GEOGRAPHY_039,
        WS_GEOGRAPHY_040,
        WS_GEOGRAPHY_041,
        WS_GEOGRAPHY_042,
        WS_GEOGRAPHY_043,
        WS_GEOGRAPHY_044,
        WS_GEOGRAPHY_045,
        WS_GEOGRAPHY_046,
        WS_GEOGRAPHY_047,
        WS_FORCE_001,
        WS_FORCE_002,
        WS_FORCE_003,
        WS_FORCE_004,
        WS_FORCE_005,
        WS_FORCE_006,
        WS_FORCE_007,
        WS_FORCE_008,
        WS_FORCE_009,
        WS_FORCE_010,
        WS_FORCE_011,
        WS_FORCE_012,
        WS_FORCE_013,
        WS_FORCE_014,
        WS_FORCE_015,
        WS_FORCE_016,
        WS_FORCE_017,
        WS_FORCE_018,
        WS_FORCE_019,
        WS_FORCE_020,
        WS_FORCE_021,
        WS_FORCE_022,
        WS_FORCE_023,
        WS_FORCE_024,
        WS_FORCE_025,
        WS_FORCE_026,
        WS_FORCE_027,
        WS_FORCE_028,
        WS_FORCE_029,
        WS_FORCE_030,
        WS_FORCE_031,
        WS_FORCE_032,
        WS_FORCE_033,
        WS_FORCE_034,
        WS_FORCE_035,
        WS_FORCE_036,
        WS_FORCE_037,
        STORY_TYPE_GEOGRAPHY_END,

        STORY_TYPE_RACE = 2000,
        WS_RACE_001 = 2001,
        WS_RACE_002,
        WS_RACE_003,
        WS_RACE_004,
        WS_RACE_005,
        WS_RACE_006,
        WS_RACE_007,
        WS_RACE_008,
        WS_RACE_009,
        STORY_TYPE_RACE_END,

        STORY_TYPE_LEGEND = 3000,
        WS_LEGEND_001 = 3001,
        WS_LEGEND_002,
        WS_LEGEND_003,
        WS_LEGEND_004,
        WS_LEGEND_005,
        WS_LEGEND_006,
        WS_LEGEND_007,
        WS_LEGEND_008,
        WS_LEGEND_009,
        WS_LEGEND_010,
        WS_LEGEND_011,
        WS_LEGEND_012,
        WS_LEGEND_013,
        WS_LEGEND_014,
        WS_LEGEND_015,
        WS_LEGEND_016,
        WS_LEGEND_017,
        WS_LEGEND_018,
        WS_LEGEND_019,
        WS_LEGEND_020,
        WS_LEGEND_021,
        WS_LEGEND_022,
        WS_LEGEND_023,
        WS_LEGEND_024,
        WS_LEGEND_025,
        WS_LEGEND_026,
        WS_LEGEND_027,
        WS_LEGEND_028,
        WS_LEGEND_029,
        WS_LEGEND_030,
        WS_LEGEND_031,
        WS_LEGEND_032,
        STORY_TYPE_LEGEND_END,

        STORY_TYPE_TRAVEL = 4000,
        WS_TRAVEL_001 = 4001,
        WS_TRAVEL_002,
        WS_TRAVEL_003,
        WS_TRAVEL_004,
        WS_TRAVEL_005,
        WS_TRAVEL_006,
        WS_TRAVEL_007,
        WS_TRAVEL_008,
        WS_TRAVEL_009,
        WS_TRAVEL_010,
        WS_TRAVEL_011,
        WS_TRAVEL_012,
        WS_TRAVEL_013,
        WS_TRAVEL_014,
        WS_TRAVEL_015,
        WS_TRAVEL_016,
        WS_TRAVEL_017,
        WS_TRAVEL_018,
        WS_TRAVEL_019,
        WS_TRAVEL_020,
        WS_TRAVEL_021,
        WS_TRAVEL_022,
        WS_TRAVEL_023,
        WS_TRAVEL_024,
        WS_TRAVEL_025,
        WS_TRAVEL_026,
        WS_TRAVEL_027,
        WS_TRAVEL_028,
        WS_TRAVEL_029,
        WS_TRAVEL_030,
        WS_TRAVEL_031,
        WS_TRAVEL_032,
        WS_TRAVEL_033,
        WS_TRAVEL_034,
        WS_TRAVEL_035,
        WS_TRAVEL_036,
        WS_TRAVEL_037,
        WS_TRAVEL_038,
        WS_TRAVEL_039,
        WS_TRAVEL_040,
        WS_TRAVEL_041,
        WS_TRAVEL_042,
        WS_TRAVEL_043,
        WS_TRAVEL_044,
        WS_TRAVEL_045,
        WS_TRAVEL_046,
        WS_TRAVEL_047,
        WS_TRAVEL_048,
        WS_TRAVEL_049,
        WS_TRAVEL_050,
        WS_TRAVEL_051,
        WS_TRAVEL_052,
        WS_TRAVEL_053,
        WS_TRAVEL_054,
        WS_TRAVEL_055,
        WS_TRAVEL_056,
        WS_TRAVEL_057,
        WS_TRAVEL_058,
        WS_TRAVEL_059,
        WS_TRAVEL_060,
        WS_TRAVEL_061,
        WS_TRAVEL_062,
        WS_TRAVEL_063,
        WS_TRAVEL_064,
        WS_TRAVEL_065,
        WS_TRAVEL_066,
        WS_TRAVEL_067,
        WS_TRAVEL_068,
        WS_TRAVEL_069,
        WS_TRAVEL_070,
        WS_TRAVEL_071,
        WS_TRAVEL_072,
        WS_TRAVEL_073,
        WS_TRAVEL_074,
        WS_TRAVEL_075,
        WS_TRAVEL_076,
        WS_TRAVEL_077,
        WS_TRAVEL_078,
        WS_TRAVEL_079,
        WS_TRAVEL_080,
        WS_TRAVEL_081,
        WS_TRAVEL_082,
        WS_TRAVEL_083,
        WS_TRAVEL_084,
        WS_TRAVEL_085,
        WS_TRAVEL_086,
        WS_TRAVEL_087,
        WS_TRAVEL_088,
        WS_TRAVEL_089,
        WS_TRAVEL_090,
        WS_TRAVEL_091,
        WS_TRAVEL_092,
        WS_TRAVEL_093,
        WS_TRAVEL_094,
        WS_TRAVEL_095,
        WS_TRAVEL_096,
        WS_TRAVEL_097,
        WS_TRAVEL_098,
        WS_TRAVEL_099,
        WS_TRAVEL_100,
        WS_TRAVEL_101,
        WS_TRAVEL_102,
        WS_TRAVEL_103,
        WS_TRAVEL_104,
        WS_TRAVEL_105,
        WS_TRAVEL_106,
        WS_TRAVEL_107,
        WS_TRAVEL_108,
        WS_TRAVEL_109,
        WS_TRAVEL_110,
        STORY_TYPE_TRAVEL_END,

    }

    /// <summary>
    /// getWorldStoryByID sets ID to the value it was given and fills title and content from
    /// localization lookups.
    /// </summary>
    public WorldStoryID ID;
    public string title;
    public string content;

    public WorldStory()
	{	
	}

    //取得世界故事
    public static WorldStory getWorldStoryByID(WorldStoryID ID)
    {
        // A new object is built on every call, and the ID is stored without any range check.
        WorldStory ws = new WorldStory();

        ws.ID = ID;

        // 1001–1085 is the geography-and-force block, WS_GEOGRAPHY_000 through WS_FORCE_037. Both
        // bounds are exclusive, so STORY_TYPE_GEOGRAPHY and its _END marker take the else branch.
        if ((int)ID > 1000 && (int)ID < 1086)
        {
            // This is the zero-based position in the block. For example, WS_GEOGRAPHY_001 (1002)
            // gives 1, so its title key is "D1_Name" and its text key is "D1_Name_D".
            int designIndex = ((int)ID - 1001);

            // IDs below 1049 are the geography entries, which use the "D"-index name keys. The
            // force entries, 1049–1085, use keys built from the enum name instead.
            if ((int)ID < 1049)
            {
                ws.content = Localization.Get("D" + designIndex + "_Name_D");
                ws.title = Localization.Get("D" + designIndex + "_Name");
            }
            else
            {
                // Enum ToString gives the member name, so WS_FORCE_001 looks up "WS_FORCE_001_T"
                // for the title and "WS_FORCE_001" for the text.
                ws.title = Localization.Get(ID+"_T");
                ws.content = Localization.Get(ID + "");
            }
        }
        else
        {
            // All other categories use the same name-based keys. For example, WS_TRAVEL_010 reads
            // "WS_TRAVEL_010_T" and "WS_TRAVEL_010".
            ws.title = Localization.Get(ID + "_T");
            ws.content = Localization.Get(ID + "");
        }


        return ws;
    }


    //取得未購買且符合條件(目前不分地圖)的世界故事ID
    public static WorldStoryID getFreeWorldStory() {
        // Only the five start markers are listed, and the loop pairs each one with its _END
        // marker. A new category needs both an entry here and a matching branch below.
        WorldStoryID[] storyIDs = new WorldStoryID[]{ WorldStoryID.STORY_TYPE_GOD , WorldStoryID.STORY_TYPE_GEOGRAPHY , WorldStoryID.STORY_TYPE_RACE , WorldStoryID.STORY_TYPE_LEGEND , WorldStoryID.STORY_TYPE_TRAVEL };
        // The order of this array after the reshuffle call sets which category is tried first.
        // Within a category, the pick is always its lowest free ID.
        GlobatData.reshuffle(storyIDs);

        foreach (WorldStoryID sID in storyIDs)
        {
            // Starting at the sentinel means a category with no free story leaves resultID at 0.
            WorldStoryID resultID = WorldStoryID.STORY_TYPE_GOD;

            // This compares the raw value 0, which is STORY_TYPE_GOD.
            if ((int)sID == 0)
                resultID = getFreeWorldStoryByType(sID, WorldStoryID.STORY_TYPE_GOD_END);

            if (sID == WorldStoryID.STORY_TYPE_GEOGRAPHY)
                resultID = getFreeWorldStoryByType(sID, WorldStoryID.STORY_TYPE_GEOGRAPHY_END);

            if (sID == WorldStoryID.STORY_TYPE_RACE)
                resultID = getFreeWorldStoryByType(sID, WorldStoryID.STORY_TYPE_RACE_END);

            if (sID == WorldStoryID.STORY_TYPE_LEGEND)
                resultID = getFreeWorldStoryByType(sID, WorldStoryID.STORY_TYPE_LEGEND_END);

            if (sID == WorldStoryID.STORY_TYPE_TRAVEL)
                resultID = getFreeWorldStoryByType(sID, WorldStoryID.STORY_TYPE_TRAVEL_END);


            // Ownership and the filter are checked again here. The filter rejects the sentinel 0,
            // so a used-up category moves the loop on to the next marker instead of returning.
            if (!GlobatData.checkHaveStory(resultID) && worldStoryFilter(resultID))
            {
                Debug.Log("resultID = " + resultID);
                return resultID;
            }
        }

        // This is reached only when all five categories are used up. Callers receive
        // STORY_TYPE_GOD, the same value used as the no-result marker.
        return WorldStoryID.STORY_TYPE_GOD;
    }

    private static WorldStoryID getFreeWorldStoryByType(WorldStoryID type , WorldStoryID end)
    {
        // The walk moves upward from the start marker, and the increment comes before the check.
        // So IDs type+1 through end are tested, and end itself is rejected by the filter. For
        // race, IDs 2001–2010 are tested, and the first of 2001–2009 that is not owned is
        // returned.
        WorldStoryID currentIdx = type;

        while ((int)currentIdx < (int)end)
        {
            currentIdx = (WorldStoryID)((int)currentIdx + 1);
            if (!GlobatData.checkHaveStory(currentIdx) && worldStoryFilter(currentIdx))
            {
                Debug.Log("return currentIdx = " + currentIdx);
                return currentIdx;
            }
                
        }

        // No free ID was found in the range, so the shared sentinel is returned, which the
        // caller's filter check then rejects.
        return WorldStoryID.STORY_TYPE_GOD;
    }

    //sID是否符合製作狀態
    private static bool  worldStoryFilter(WorldStoryID sID)
    {
        // Markers are not stories, so 0, every start marker and every _END marker are refused. The
        // two numeric ranges are WS_TRAVEL_057–062 and WS_TRAVEL_071–110, excluded under the
        // siege-ruins note. Renumbering the travel members would shift which stories these bounds
        // catch.
        if ( (int)sID == 0 ||
            sID == WorldStoryID.STORY_TYPE_GOD_END ||
            sID == WorldStoryID.STORY_TYPE_GEOGRAPHY ||
            sID == WorldStoryID.STORY_TYPE_GEOGRAPHY_END ||
            sID == WorldStoryID.STORY_TYPE_RACE ||
            sID == WorldStoryID.STORY_TYPE_RACE_END ||
            sID == WorldStoryID.STORY_TYPE_LEGEND ||
            sID == WorldStoryID.STORY_TYPE_LEGEND_END ||
            sID == WorldStoryID.STORY_TYPE_TRAVEL ||
            sID == WorldStoryID.STORY_TYPE_TRAVEL_END ||

            //攻城遺跡排除
            ((int)sID >= 4057 && (int)sID <= 4062) ||
            ((int)sID >= 4071 && (int)sID <= 4110) 
            )
        {
            return false;
        }

        // Any other value passes, including integers that match no enum member.
        return true;
    }
}
