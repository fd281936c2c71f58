/*
 * Fills in the sprite and current count of one crystal colour from GlobatData, then activates the
 * panel so it shows.
 */
using UnityEngine;

public class crystalPanel : MonoBehaviour {
	public UISprite			sprite_crystal;
	public UISubLabel		label_crystal;
	
	public void setupCrystalDisplay( GlobatData.crystalType cType ) {
		sprite_crystal.spriteName	= GlobatData.getCrystalSpriteName( cType );
		label_crystal.setTextContent( GlobatData.getCrystal( cType ).ToString( ) );

		transform.gameObject.SetActive( true );
	}
}
