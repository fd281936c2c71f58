/*
 * Keeps three on-screen resource counters in step with GlobatData. It checks every frame and
 * rewrites a label only when its cached display value differs from the current total.
 */
using UnityEngine;

public class resourcePanel : MonoBehaviour 
{
	
	public UISubLabel label_gold;
	public UISubLabel label_shard;
	public UISubLabel label_gem;
	public uint gMyDisplayGold;
	public uint gMyDisplayShard;
	public uint gMyDisplayGem;
	
	// Use this for initialization
	void Start () 
	{
		label_gold.setTextContent( gMyDisplayGold.ToString() );
		label_shard.setTextContent( gMyDisplayShard.ToString() );
		label_gem.setTextContent ( gMyDisplayGem.ToString() );
		updateResource();
	}
	
	// Update is called once per frame
	void Update () 
	{
		updateResource();
	}
	
	void OnDestroy()
	{
		print("resourcePanel was destroyed");
	}
	
	/// <summary>
	/// The cached gMyDisplay fields avoid resetting label text each frame when nothing has changed.
	/// </summary>
	public void updateResource()
	{
		if(gMyDisplayGold != GlobatData.getGold())
		{
			gMyDisplayGold = GlobatData.getGold();
			label_gold.setTextContent ( GlobatData.getGold().ToString() );
		}
		
		if(gMyDisplayShard != GlobatData.getShard())
		{
			gMyDisplayShard = GlobatData.getShard();
			label_shard.setTextContent ( GlobatData.getShard().ToString() );
		}
		
		if(gMyDisplayGem != GlobatData.getGem())
		{
			gMyDisplayGem = GlobatData.getGem();
			label_gem.setTextContent ( GlobatData.getGem().ToString() );
		}
	}
}
