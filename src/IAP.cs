/// <summary>
/// In-app purchase operations that callers name when they ask the player to buy.
/// </summary>
public class IAP
{
	/// <summary>
	/// The values are the ask types of GlobatData.displayIAPAskMessageDialog (0 gems, 1 gold,
	/// 2 shards).
	/// </summary>
	public enum iapOperationList
	{
		BUY_GEMS_NORMAL = 0
	}
}
