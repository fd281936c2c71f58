using UnityEngine;

/// <summary>
/// A fixed piece of combat UI (the skill and raise backgrounds) drawn in the chosen sigil's skin:
/// its sprite is the one it was given, with the sigil's prefix in front.
/// </summary>
public class changableStaticUI : MonoBehaviour {
	/// <summary>
	/// Indexed by sigilType, the same prefixes as changableSkinUI and changeQteBtnSkin use.
	/// </summary>
	private string[] sigilArray = new string[14]{
		"",  //SIGIL_ORIGINAL
		"Discernment_", //明辨
		"Gorgeous_",//華換
		"Chaos_",//混沌
		"Calm_",//平定
		"Promise_",//繼言
		"Quaint_",//素淡
		"Glory_",//榮耀
		"Ancient_",//上古
		"Grandmaster_",//宗師
		"Shimmer_",//星芒
		"Jewelry_",//飛羽
		"Hegemony_",//霸權
		"Mystic_",//靈諭
		};
	private string baseSpriteName;

	public void setSkinForSigilBtn(GlobatData.sigilType s) {
		UISprite mySprite = transform.GetComponent<UISprite>();
		// The first call keeps the unskinned name, so later calls replace the prefix instead of
		// adding another.
		if(baseSpriteName == null)
			baseSpriteName = mySprite.spriteName;
		mySprite.spriteName = sigilArray[(int)s] + baseSpriteName;
	}
}
