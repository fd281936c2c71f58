/*
 * Shows the player's current count of each of the six crystal colours as "x" followed by the
 * number, with one label per colour, reading every count from GlobatData whenever
 * setCrystelDisplay is called.
 */
using UnityEngine;

public class allCrystalPanel : MonoBehaviour {
	public UISubLabel	label_crystal_red;
	public UISubLabel	label_crystal_green;
	public UISubLabel	label_crystal_purple;
	public UISubLabel	label_crystal_white;
	public UISubLabel	label_crystal_yellow;
	public UISubLabel	label_crystal_blue;
	
	/// <summary>
	/// The labels do not update on their own, so callers must call this again after crystal counts
	/// change or the old numbers stay on screen.
	/// </summary>
	public void setCrystelDisplay( ) {
		label_crystal_red.setTextContent( "x" + GlobatData.getCrystal( GlobatData.crystalType.CRYSTAL_RED  ).ToString( ) );
		label_crystal_green.setTextContent( "x" + GlobatData.getCrystal( GlobatData.crystalType.CRYSTAL_GREEN  ).ToString( ) );
		label_crystal_purple.setTextContent( "x" + GlobatData.getCrystal( GlobatData.crystalType.CRYSTAL_PURPLE  ).ToString( ) );
		label_crystal_white.setTextContent( "x" + GlobatData.getCrystal( GlobatData.crystalType.CRYSTAL_WHITE  ).ToString( ) );
		label_crystal_yellow.setTextContent( "x" + GlobatData.getCrystal( GlobatData.crystalType.CRYSTAL_YELLOW  ).ToString( ) );
		label_crystal_blue.setTextContent( "x" + GlobatData.getCrystal( GlobatData.crystalType.CRYSTAL_BLUE  ).ToString( ) );
	}
}
