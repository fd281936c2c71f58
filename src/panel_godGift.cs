/*
 * Manages the god gift button row in combat. It toggles the scale tweens of the gift and skill
 * buttons and plays a press effect at a tapped button. It can also destroy or steal one of the
 * player's filled gift slots at random.
 */
using UnityEngine;

/// <summary>
/// Panel_god gift.
/// </summary>
public class panel_godGift : MonoBehaviour {
	public TweenScale[] godGiftBtnScale;
	public TweenScale[] skillBtnScale;
	public ParticleSystem pressEffect;
	public combatGodGiftBtn[] godGiftBtns;
	public sceneCtl_combat controlScript;

	public void toggleBtnScale()
	{
		foreach (TweenScale t in godGiftBtnScale) {
			t.Toggle ();
		}
	}

	public void useGodGift(Transform btn)
	{
		pressEffect.transform.localPosition = new Vector3 (btn.localPosition.x, btn.localPosition.y, btn.localPosition.z);
		pressEffect.Play ();
	}

	public bool randomDestroyOblation()
	{
		// Only slots whose gift is not GOD_GIFT_NONE are candidates.
		System.Collections.Generic.List<combatGodGiftBtn> list = new System.Collections.Generic.List<combatGodGiftBtn> ();
		foreach (combatGodGiftBtn t in godGiftBtns) {
			if(GlobatData.getPlayerGodGift((uint)t.myGodGiftNo)!=GodGift.GodGiftList.GOD_GIFT_NONE){
				list.Add(t);
			}
		}
		// Returns false when there is no gift to destroy.
		if (list.Count==0) {return false;}
		list[GlobatData.rndValue(0, list.Count-1)].destroyMyGift();
		return true;
	}
	
	public int randomRobOblation()
	{
		System.Collections.Generic.List<combatGodGiftBtn> list = new System.Collections.Generic.List<combatGodGiftBtn> ();
		foreach (combatGodGiftBtn t in godGiftBtns) {
			if(GlobatData.getPlayerGodGift((uint)t.myGodGiftNo)!=GodGift.GodGiftList.GOD_GIFT_NONE){
				list.Add(t);
			}
		}
		
		// With nothing to rob, a floating failure message and a cancel sound play, and 0 is
		// returned.
		if (list.Count == 0) {
			controlScript.displayFloatingMessage(Localization.Get("Combat_MessageRobFail"));
			audio_manager.playUISoundClip(audio_manager.SoundList.UI_skill_button_cancel);
			return 0;
		} else {
			int r = GlobatData.rndValue(0, list.Count-1);
			// The gift is stored in gRobbedGodGift before destroyMyGift runs, and the message
			// names the gift from that stored value.
			GlobatData.gv().gRobbedGodGift=GlobatData.getPlayerGodGift((uint)list[r].myGodGiftNo);
			list[r].destroyMyGift();
			string message = Localization.Get("Combat_MessageRobOK");
			// Replaces "{runename}" in the localized text with the gift's name.
			message = message.Replace("{runename}",GodGift.getGodGiftName(GlobatData.gv().gRobbedGodGift));
			controlScript.displayWarningMessage(message);
			audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.effect_rob);
			// Returns the robbed button's slot number.
			return list[r].myGodGiftNo;
		}

	}

	public void changeRuneSetEffect()
	{
		foreach (TweenScale t in skillBtnScale) {
			t.Toggle();		
		}
	}
}
