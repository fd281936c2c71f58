/*
 * Signs the player in to Google Play Games and reports the game's leaderboard scores there.
 * Sign-in success is stored in the shared flag GlobatData.gv().gGCIsInit, which the score and UI
 * calls read to decide whether to act. A successful gc_Authenticate starts a full upload:
 * gc_UpdateAllScore reports the monster kill total, then gc_UpdataScore_PR reports the other
 * leaderboards one after another. Each leaderboard enum value is turned into a string ID by getLID
 * before it is sent. The debug and demo test flags turn off authentication and score reporting.
 */
using UnityEngine;

public class GameCenter
{
	/// <summary>
	/// PlayerPrefs key that gc_Authenticate sets to 1 when sign-in fails; this class only writes
	/// it.
	/// </summary>
	public static string DONT_LOGIN_PLAY_GAME_SERVICE = "dlpgs";
	/// <summary>
	/// LID_END follows the last real board and has no string ID of its own, so getLID sends it to
	/// its default branch.
	/// </summary>
	public enum LeaderboardID {
		LID_ENDLESS_TOWER,
		LID_ARENA_LADDER,
		LID_ARENA_DEATHMACH,
		LID_MONSTER_KILL,
		LID_ADVENTURE_TIME,
		LID_GOD_GIFT_USED,
		LID_SP_MONSTER_KILL,
		LID_MISSION_FINISH,
		LID_SHARD_GOT,
		LID_CLICK_GOLD_GOT,
		LID_TOTAL_WORLD_STORY,
		LID_TOTAL_DEAD,
		LID_END
	};

	/// <summary>
	/// Starts the full score upload with the monster kill total. It does not check gGCIsInit;
	/// gc_Authenticate calls it only after a successful sign-in. gc_UpdataScore_PR is passed as the
	/// callback, so the remaining boards are reported only if this report succeeds.
	/// </summary>
	public static void gc_UpdateAllScore() {
		if (GlobatData.gv ().TEST_FLAG_ENABLE_DEBUG_FUNCTION || GlobatData.gv ().TEST_FLAG_FOR_SHOW_DEMO) {
			return;
		}

		GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
			(long)GlobatData.getTotalMonsterKillNumber(),
			getLID(LeaderboardID.LID_MONSTER_KILL),
			gc_UpdataScore_PR);
	}

	public static void gc_Authenticate() {
		if (GlobatData.gv ().TEST_FLAG_ENABLE_DEBUG_FUNCTION || GlobatData.gv ().TEST_FLAG_FOR_SHOW_DEMO) {
			return;
		}

		// An already signed-in user is not authenticated again, so the score upload is not
		// repeated either.
		if (GooglePlayGames.PlayGamesPlatform.Instance.localUser.authenticated) {
			return;
		}
		// The callback stores the result in gGCIsInit. Success pushes every stored score; failure
		// stores the opt-out key.
		GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
			Debug.Log ("[GC] Authenticate : " + success);
			GlobatData.gv ().gGCIsInit = success;

			if (success) {
				gc_UpdateAllScore();
			} else {
				PlayerPrefs.SetInt(GameCenter.DONT_LOGIN_PLAY_GAME_SERVICE, 1);
			}
		});

	}

	public static void gc_Logout() {
		// The flag is cleared first so that gc_ReportScore drops reports and gc_ShowLeaderboardUI
		// signs in again before showing anything.
		GlobatData.gv ().gGCIsInit = false;

		GooglePlayGames.PlayGamesPlatform.Instance.SignOut();

	}

	public static void gc_ShowLeaderboardUI(LeaderboardID lID) {
		if (GlobatData.gv ().gGCIsInit) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
		} else {
			// When not signed in, this signs in first and opens the UI only if sign-in succeeds. A
			// failure here does not write the opt-out key.
			GooglePlayGames.PlayGamesPlatform.Instance.localUser.Authenticate((bool success) => {
				Debug.Log ("[GC] Authenticate : " + success);
				GlobatData.gv ().gGCIsInit = success;

				if (success) {
					GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI();
				}
			});
		}
	}

	public static void gc_ReportScore(int score, LeaderboardID lID) {
		if (GlobatData.gv ().TEST_FLAG_ENABLE_DEBUG_FUNCTION || GlobatData.gv ().TEST_FLAG_FOR_SHOW_DEMO) {
			return;
		}
		// The int score is cast to the unsigned type that ReportScore is given here.
		uint p_Score = (uint)score;
		if (lID == LeaderboardID.LID_ADVENTURE_TIME) {
			// Adventure time is scaled by 60 * 1000, so a score of 5 is sent as 300000. The same
			// scaling is used in the bulk upload in gc_UpdataScore_PR.
			p_Score = p_Score * 60 * 1000;
		}

		// A report made while not signed in is dropped and never sent later.
		if (GlobatData.gv ().gGCIsInit) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
				p_Score, 
				getLID(lID),
				(bool success) => {
					Debug.Log ("[GC] ReportScore : " + success);
				});
		}
	}

	/// <summary>
	/// Maps each enum value to its leaderboard string ID. LID_END and any other unlisted value
	/// return the endless tower ID.
	/// </summary>
	static string getLID(LeaderboardID lID) {
		switch (lID) {
		case LeaderboardID.LID_ENDLESS_TOWER:
			return "YOUR_LEADERBOARD_ID_ENDLESS_TOWER";
		case LeaderboardID.LID_ARENA_LADDER:
			return "YOUR_LEADERBOARD_ID_ARENA_LADDER";
		case LeaderboardID.LID_ARENA_DEATHMACH:
			return "YOUR_LEADERBOARD_ID_ARENA_DEATHMACH";
		case LeaderboardID.LID_MONSTER_KILL:
			return "YOUR_LEADERBOARD_ID_MONSTER_KILL";
		case LeaderboardID.LID_ADVENTURE_TIME:
			return "YOUR_LEADERBOARD_ID_ADVENTURE_TIME";
		case LeaderboardID.LID_GOD_GIFT_USED:
			return "YOUR_LEADERBOARD_ID_GOD_GIFT_USED";
		case LeaderboardID.LID_SHARD_GOT:
			return "YOUR_LEADERBOARD_ID_SHARD_GOT";
		case LeaderboardID.LID_CLICK_GOLD_GOT:
			return "YOUR_LEADERBOARD_ID_CLICK_GOLD_GOT";
		case LeaderboardID.LID_SP_MONSTER_KILL:
			return "YOUR_LEADERBOARD_ID_SP_MONSTER_KILL";
		case LeaderboardID.LID_TOTAL_DEAD:
			return "YOUR_LEADERBOARD_ID_TOTAL_DEAD";
		case LeaderboardID.LID_MISSION_FINISH:
			return "YOUR_LEADERBOARD_ID_MISSION_FINISH";
		case LeaderboardID.LID_TOTAL_WORLD_STORY:
			return "YOUR_LEADERBOARD_ID_TOTAL_WORLD_STORY";
		default:
			return "YOUR_LEADERBOARD_ID_ENDLESS_TOWER";
		}
	}


	/// <summary>
	/// Reports the other eleven boards one at a time. Each report starts only from the previous
	/// success callback, so one failure stops every later board. The order is arena ladder,
	/// deathmatch, endless tower, adventure time, click gold, shards, god gifts, special monster
	/// kills, deaths, missions and world story.
	/// </summary>
	static void gc_UpdataScore_PR(bool success) {
		if(success) {
			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
				GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_LADDER_HIGH_SCORE),
				getLID(LeaderboardID.LID_ARENA_LADDER),
				(bool success2) => {
				if(success2) {
					GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
						GlobatData.getArenaRecord(GlobatData.arenaData.eARENA_DM_HIGH_SCORE),
						getLID(LeaderboardID.LID_ARENA_DEATHMACH),
						(bool success3) => {
						if(success3) {
							GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
								GlobatData.getEndlessTowerDB(GlobatData.endlessTowerDB.ENDLESS_TOWER_HIGH_SCORE),
								getLID(LeaderboardID.LID_ENDLESS_TOWER),
								(bool success4) => {
								if(success4) {
									GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
										GlobatData.getLeaderboardRecord(LeaderboardID.LID_ADVENTURE_TIME) * 60 * 1000,
										getLID(LeaderboardID.LID_ADVENTURE_TIME),
										(bool success5) => {
										if(success5) {
											GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
												GlobatData.getLeaderboardRecord(LeaderboardID.LID_CLICK_GOLD_GOT),
												getLID(LeaderboardID.LID_CLICK_GOLD_GOT),
												(bool success6) => {
												if(success6) {
													GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
														GlobatData.getLeaderboardRecord(LeaderboardID.LID_SHARD_GOT),
														getLID(LeaderboardID.LID_SHARD_GOT),
														(bool success7) => {
														if(success7) {
															GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
																GlobatData.getLeaderboardRecord(LeaderboardID.LID_GOD_GIFT_USED),
																getLID(LeaderboardID.LID_GOD_GIFT_USED),
																(bool success8) => {
																if(success8) {
																	GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
																		GlobatData.getLeaderboardRecord(LeaderboardID.LID_SP_MONSTER_KILL),
																		getLID(LeaderboardID.LID_SP_MONSTER_KILL),
																		(bool success9) => {
																		if(success9) {
																			GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
																				GlobatData.getLeaderboardRecord(LeaderboardID.LID_TOTAL_DEAD),
																				getLID(LeaderboardID.LID_TOTAL_DEAD),
																				(bool success10) => {
																				if(success10) {
																					GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
																						GlobatData.getLeaderboardRecord(LeaderboardID.LID_MISSION_FINISH),
																						getLID(LeaderboardID.LID_MISSION_FINISH),
																						(bool success11) => {
																						if(success11) {

																							GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(
																								GlobatData.getLeaderboardRecord(LeaderboardID.LID_TOTAL_WORLD_STORY),
																								getLID(LeaderboardID.LID_TOTAL_WORLD_STORY),
																								(bool success12) => {
																								// Last step of the chain; no more reports follow.
																								if(success12) {
																									
																								}
																							});

																						}
																					});

																				}
																			});


																		}
																	});

																}
															});

														}
													});

												}
											});

										}
									});
								}
							});
						}
					});
				}
			});
		}
	}
}
