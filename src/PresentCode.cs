/*
 * Creates a present code as a Parse record in two saves. The first save stores the reward type,
 * code type, amount and the unused flag, with codeString set to the placeholder PresentCode. A
 * query then fetches the first record that still holds that placeholder and rewrites its
 * codeString from its ObjectId. The PCS_ strings are the class and column names on the server.
 * gIsGeneratingPresentCode is set when a code is started and cleared only after the second save
 * succeeds, so any failure leaves it true.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;

public class PresentCode  {
	
	public static string PCS_objName="PresentCode";
	public static string PCS_codeString="PC_codeString";
	public static string PCS_resType="PC_resType";
	public static string PCS_resTypeStr="PC_resTypeStr";
	public static string PCS_codeType="PC_codeType";
	public static string PCS_bValue="PC_bValue";
	public static string PCS_isUsed="PC_isUsed";

	
	public enum resourceTypeEnum {
		RES_GOLD,
		RES_SHARD
		,RES_GEM
		,RES_CRYSTAL_RED
		,RES_CRYSTAL_GREEN
		,RES_CRYSTAL_PURPLE
		,RES_CRYSTAL_WHITE
		,RES_CRYSTAL_YELLOW
		,RES_CRYSTAL_BLUE
		,RES_CRYSTAL_ALL
		,RES_CRYSTAL_PLAYER_GOD
		,RES_RUNE
		,RES_BEACON
	};
	public enum codeTypeEnum {
		CT_ONCE,
		CT_PUBLIC
	};
	
	public static bool gIsGeneratingPresentCode = false;
	
	/// <summary>
	/// Instance fields mirror the stored columns; createCode does not fill them.
	/// </summary>
	public string codeString;
	public resourceTypeEnum resType;
	public codeTypeEnum codeType;
	public int bValue;
	public bool isUsed;
	
	
	public static void createCode( resourceTypeEnum resType, codeTypeEnum codeType, int resValue)
	{
		Debug.Log("[createCode] resType = " + resType + ",codeType = " + codeType + ",resValue = " + resValue);
		gIsGeneratingPresentCode = true;
		ParseObject obj = new ParseObject (PCS_objName);
		// Enums are stored as ints, with resTypeStr keeping the readable name alongside.
		obj [PCS_resType] = (int)resType;
		obj [PCS_resTypeStr] = resType.ToString();
		obj [PCS_codeType] = (int)codeType;
		obj [PCS_bValue] = resValue;
		obj [PCS_isUsed] = false;
		obj [PCS_codeString] = PresentCode.PCS_objName;	//waiting for update
		obj.SaveAsync ().ContinueWith (t => {
			if (t.IsFaulted) {
			    // Because of the break, only the first inner exception is logged.
			    foreach (var e in t.Exception.InnerExceptions) {
			      ParseException error = (ParseException)e;
				  Debug.Log("error: " + error.Message);
				  break;
			    }
			}else {
				Debug.Log("createCode done, update codeString with ObjectID");
				ParseQuery<ParseObject> query = ParseObject.GetQuery(PCS_objName)
					.WhereEqualTo(PresentCode.PCS_codeString, PresentCode.PCS_objName);
				ParseObject retObj;
				try {
					// The try covers only starting the query and attaching this continuation.
					// Anything the continuation throws, including the rethrow below, stays on the
					// task it returns and does not reach the catch.
					query.FirstAsync().ContinueWith(t0 => {
						Debug.Log("Find object ok...");
						if(t0.Exception != null) {
							Debug.Log("[Exception]" + t0.Exception.Message);
							Debug.Log("[Exception]Task return");
							throw t0.Exception;
						}

						retObj = t0.Result;
						Debug.Log("[createCode] 11");
						if (t0.IsCanceled || t0.IsFaulted)
						{
							Debug.Log("[createCode] 22");
							Debug.Log("t.Result: " + t0.Result);
							foreach (var e in t0.Exception.InnerExceptions) {
								Debug.Log("[createCode] 55");
								ParseException error = (ParseException)e;
								Debug.Log("testGetData fail");
								Debug.Log("error: " + error.Message);
								break;
							}
						}
						else
						{
							Debug.Log("[createCode] 33");
							// Swaps characters in the ObjectId, e.g. a1oO0l becomes aeRrZL, so the
							// stored code holds no l, 1, o, O or 0.
							string s = retObj.ObjectId;
							s = s.Replace("l","L");
							s = s.Replace("1","e");
							s = s.Replace("o","R");
							s = s.Replace("O","r");
							s = s.Replace("0","Z");
							retObj[PresentCode.PCS_codeString] = s;
							retObj.SaveAsync().ContinueWith( z => {
								if (z.IsFaulted) {
									Debug.Log("[createCode] 44");
									foreach (var e in z.Exception.InnerExceptions) {
										Debug.Log("[createCode] 66");

										ParseException error = (ParseException)e;
										Debug.Log("error: " + error.Message);
										break;
									}
								}else {
									Debug.Log("createCode Done");
									gIsGeneratingPresentCode = false;
								}
							});
						}
					});
				}catch(System.AggregateException e) 
				{
					Debug.Log("[Exception]got return " + e.Message);
				}
			}

		});
	}
	
}
