/*
 * Starts a one-time scene change on the first frame and lets a tap start the same change at once.
 * Both paths use the configured target scene. On the start-story screen, the target becomes the
 * game guide scene while the first-play guide bit is unset. When the transition begins, the
 * particle effect is hidden and, if enabled, the background music stops.
 */
using UnityEngine;

public class levelTransferAutomatically : MonoBehaviour {

	public float					transferDelay;

	public GlobatData.sceneList		levelToTransfer;
	public ParticleSystem			particelEffect;

	public bool						isStartStoryScreen;
	public float					fadeOutDurition		= 0.5f;
	public float					fadeInDurition		= 0.5f;
	
	public bool						stopBGM				= true;
	
	/// <summary>
	/// Cleared at the end of the first Update, so the delayed transition and the Invoke are
	/// requested only once.
	/// </summary>
	bool 							doOnce				= true;
	/// <summary>
	/// Guards OnClick so only the first tap starts the skip transition.
	/// </summary>
	bool							tapOnce				= true;


	void Start() {
	}
	
	void Update () {

		if (doOnce == true) {

			string m		= GlobatData.getSceneName(levelToTransfer);

			if(isStartStoryScreen == true) {

				if(GlobatData.ChkGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY) == false) {

					m		= GlobatData.getSceneName(GlobatData.sceneList.scene_gameGuide);
				}
			}

			GlobatData.setLevelTranslation (transferDelay, fadeOutDurition, fadeInDurition, m);
			
			// Hides the particle effect when the transition delay has elapsed.
			Invoke("disableParticle", transferDelay);
		}
		
		doOnce	= false;
	}
	
	void disableParticle() {
		
		if(particelEffect != null) {
			
			particelEffect.gameObject.SetActive(false);
		}

		if (stopBGM == true) {

			audio_manager.stopBGM();
		}
	}

	void OnClick(){
		
		if (tapOnce == false) {
			
			return;
		}
		
		tapOnce = false;

		Debug.Log ("Tap to skip");

		string m					= GlobatData.getSceneName(levelToTransfer);
	

		if(isStartStoryScreen == true) {
			
			if(GlobatData.ChkGameGuide01Bit(GlobatData.GameGuideList.GAME_GUIDE_FIRST_PLAY) == false) {
				
				m					= GlobatData.getSceneName(GlobatData.sceneList.scene_gameGuide);
			}
		}

		// A skip uses zero delay, so the music and particle effect stop now rather than after
		// transferDelay.
		GlobatData.setLevelTranslation (0.0f, fadeOutDurition, fadeInDurition, m);
		
		if (stopBGM == true) {
			
			audio_manager.stopBGM();
		}
		
		disableParticle ();
	}
}
