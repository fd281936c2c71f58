/*
 * A coin target placed in a random x column. One tap either adds the damage value to the enemy's
 * gold or sends that damage through the controller; the parity of a random roll decides which.
 */
using UnityEngine;

public class runeEffect_Greed : MonoBehaviour {
	
	public int damage = 500;
	
	public ParticleSystem particel_star;
	public ParticleSystem particel_coin;
	public ParticleSystem particel_blood;
	
	private bool isChecked;
	
	private sceneCtl_combat controlScript;
	
	void Start () {
		controlScript = GameObject.Find( "Camera" ).GetComponent<sceneCtl_combat>();
		int xPosition = GlobatData.rndValue( -300 , 300 );
		TweenPosition myTween = this.transform.GetComponent<TweenPosition>();
		// The tween path keeps that x and moves from y -160 to y 160.
		this.transform.localPosition = new Vector3( xPosition , this.transform.localPosition.y , this.transform.localPosition.z );
		myTween.from = new Vector3( xPosition, -160f , 0f );
		myTween.to = new Vector3( xPosition , 160f , 0f );
		
	}
	public void destorySelf(){
		UnityEngine.Object.DestroyObject( this.transform.gameObject );
	}
	void OnClick(){
		if( isChecked || controlScript.combatFinish || controlScript.gameIsPause() ) return;
		isChecked = true;
		particel_star.gameObject.SetActive(false);
		// An even roll gives gold; an odd roll takes the damage branch.
		if( GlobatData.rndValue( 1 , 100 ) % 2 == 0 ){
			particel_coin.Emit(1);
			audio_manager.playUISoundClip( audio_manager.SoundList.dungeon_explore_tap_coin );
			controlScript.enemy.gold += (uint)damage;
		}
		else{
			particel_blood.Emit(10);
			controlScript.runeEffect_Greed_press( damage );
		}
		// The object is destroyed one second later, which leaves the coin or blood particles time
		// to show.
		Object.DestroyObject( this.transform.gameObject , 1f );
	}
}
