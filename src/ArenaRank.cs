/*
 * Static tables and lookups for arena rank progression. The player's current rank, read from
 * GlobatData, is used as an index into parallel arrays: one for the win count needed to advance,
 * and two for ladder and death-match prizes. The prize lookups raise that index by one step for
 * every five rounds and clamp it to the last entry. The next-rank lookup returns 0 once the rank
 * runs past its table.
 */
using UnityEngine;

public class ArenaRank
{
	/// <summary>
	/// Indexed by the current rank: entry i is the win count returned by getNextRankEXP for a
	/// player at rank i.
	/// </summary>
	public static int[] RankRequireWinArray = { 1,3,10,20,40,50,60,70,80,
											 90,100,150,200,250,300,350,400,450,500,
											 550,600,700,800,900,1000,1200,1300,1500,2000,
									         2500,3000,4000,5000,6000,7000,8000,9000,10000,15000,
		                                     20000,30000,50000,60000,70000,80000,90000,100000,150000,200000,
		                                     250000,300000,};

	public static int[] DeathMatchPrizeArray = { 40,50,55,60,65,70,75,80,85,90,
											 95,100,110,120,130,140,150,160,170,180,
											 190,200,225,250,275,300,325,350,400,450,
											 500,550,600,650,700,750,800,850,900,950,
											 1000,1050,1100,1150,1200,1250,1300,1350,1400,1450,
		                                     1500,1550};

		public static int[] LadderPrizeArray = { 160,200,220,240,260,280,300,320,340,360,
											 380,400,440,480,520,560,600,640,680,720,
											 760,800,900,1000,1100,1200,1300,1400,1600,1800,
											 2000,2200,2400,2600,2800,3000,3200,3400,3600,3800, 
											 4000,4200,4400,4600,4800,5000,5200,5400,5600,5800,
		                                     6000,6200,};

	public static string[] RankEmblemArray = { "0勝徽章","1勝徽章","3勝徽章","10勝徽章","20勝徽章","40勝徽章","50勝徽章","60勝徽章","70勝徽章","80勝徽章",
		                                     "90勝徽章","100勝徽章","150勝徽章","200勝徽章","250勝徽章","300勝徽章","350勝徽章","400勝徽章","450勝徽章","500勝徽章",
		                                     "550勝徽章","600勝徽章","700勝徽章","800勝徽章","900勝徽章","1000勝徽章","1200勝徽章","1300勝徽章","1500勝徽章","2000勝徽章",
		                                     "2500勝徽章","3000勝徽章","4000勝徽章","5000勝徽章","6000勝徽章","7000勝徽章","8000勝徽章","9000勝徽章","10000勝徽章","15000勝徽章",
		                                     "20000勝徽章","30000勝徽章","50000勝徽章","60000勝徽章","70000勝徽章","80000勝徽章","90000勝徽章","100000勝徽章","150000勝徽章","200000勝徽章",
		                                     "250000勝徽章","300000勝徽章",};
	

	public static string getArenaPlayerTitle(int rank)
	{
        // The key is built by zero-padding the rank to three digits, e.g. rank 7 gives
        // "ArenaPlayerRankTitle007".
        return Localization.Get("ArenaPlayerRankTitle" + rank.ToString("d3"));
	}

	public static int getNextRankEXP()
	{
		int tempRank = GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK);
		// Beyond the last table entry there is no further threshold, so 0 is returned instead of
		// indexing out of range.
		if (tempRank < RankRequireWinArray.Length)
		{
			return RankRequireWinArray[tempRank];
		}
		return 0;
	}

	public static int getArenaLadderPrize(int round)
	{
		int tempRank = GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK);
		// Integer division adds one prize step per block of five rounds: rounds 1–5 add 0, rounds
		// 6–10 add 1, round 11 adds 2. E.g. rank 3 at round 12 uses index 5, which gives 280.
		int addLadderPrize = (round - 1) / 5;
		tempRank += addLadderPrize;

		// Clamping keeps high ranks or long runs on the top prize rather than indexing past the
		// array.
		if (tempRank > LadderPrizeArray.Length - 1) {
			tempRank = LadderPrizeArray.Length - 1;
		}

		return LadderPrizeArray[tempRank];
	}

	public static int getArenaDeathMatchPrize(int round)
	{
		int tempRank = GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_PLAYER_RANK);
		// Uses the same five-round step and clamp as the ladder prize, applied to the death-match
		// table; e.g. rank 0 at round 1 gives 40.
		int addLadderPrize = (round - 1) / 5;
		tempRank += addLadderPrize;
		
		if (tempRank > DeathMatchPrizeArray.Length - 1) {
			tempRank = DeathMatchPrizeArray.Length - 1;
		}

		return DeathMatchPrizeArray[tempRank];
	}


}
