/*
 * Shows the name of the player rune whose id the global runeInfo_runeID holds.
 */
using UnityEngine;

public class sceneCtl_runeInfo : MonoBehaviour
{
	public UILabel	runeNameLabel;

	void Start () 
	{
		Rune	localRune	= Rune.getPlayerRune(GlobatData.gv().runeInfo_runeID);
		
		runeNameLabel.text	= localRune.name;
	}
}
