/*
 * Runs a hold-to-charge attack: once both on-screen buttons are held together the orb appears, and
 * every few frames of holding raise the stored damage and grow the orb's particles. Letting go of
 * both buttons rolls a critical, hands half the damage to the player through the combat controller
 * and sends the orb along its position tween. Update then shrinks the particles over the tween's
 * duration; when they reach minimum size the full damage goes to the enemy and the panel destroys
 * itself three seconds later. setupLifeOrbPanel has to run before the buttons are pressed, because
 * Update and the damage methods read the controller it stores.
 */
using UnityEngine;

public class panel_lifeOrb : MonoBehaviour {
	public sceneCtl_combat				gameCTL;
	public ParticleSystem				particle_Orb;
	public ParticleSystem				particle_Lighting;
	public ParticleSystem				particle_Blast;
	public AudioSource					addDamageSound;
	public TweenPosition				orbMove;
	public GameObject					btnLeft;
	public GameObject					btnRight;
	
	private bool						gBtnLeftIsPressed;
	private bool						gBtnRightIsPressed;
	
	/// <summary>
	/// The three flags form a one-way sequence. The first two-button hold turns on gFirstUpdate and
	/// gUpdateStart. Release turns gUpdateStart off and gStartToRelease on. doEnemyDamage then
	/// clears gStartToRelease, so charging and release each happen once per panel.
	/// </summary>
	private bool						gFirstUpdate;
	private bool						gUpdateStart;
	private bool						gStartToRelease;
	
	private uint						gBaseDamageValue;
	private int							gDamageAddInterval;
	
	
	private int							gCurrentDamage;
	private int							gAddCount;
	
	public float						gAddLevelUnit 				= 0.1f;
	public float						gAddParticleSizeUnit 		= 0.03f;		// particle 放大的 Size
	private float						gSubParticleOriginalSize	= 0.01f;
	private float						gfParticleShootZoom;
	private float						gfDamageAddCountDown;
	
	/// <summary>
	/// Frames of holding between damage steps in addDamage. Each damage threshold crossed lowers it
	/// by one, so the steps come faster as the damage grows.
	/// </summary>
	private int							damageUpdateInterval		= 9;
	private int							orbUpdateInterval			= 4;
	
	/// <summary>
	/// Stores the controller, the starting damage and the amount by which each damage step grows.
	/// </summary>
	public void setupLifeOrbPanel(sceneCtl_combat c,uint baseDmg,int addDmg)
	{
		gameCTL				= c;
		gBaseDamageValue	= baseDmg;
		gDamageAddInterval	= addDmg;
	}
	
	
	void Update () 
	{
		if(gStartToRelease){
			gfParticleShootZoom 		+=	Time.deltaTime;
			// gSubParticleOriginalSize holds the size captured at release. With a 1 s tween, 0.5 s
			// after release the size is halfway from it to 0.01. Lerp clamps at 1, so the size
			// reaches 0.01 once the tween time has passed.
			particle_Orb.startSize		=	Mathf.Lerp(gSubParticleOriginalSize, 0.01f, (gfParticleShootZoom/orbMove.duration));
			particle_Lighting.startSize	=	particle_Orb.startSize;
			if(particle_Orb.startSize <= 0.01f){
				// Reached on the frame the size hits 0.01; doEnemyDamage clears gStartToRelease,
				// so this fires only once.
				doEnemyDamage();
			}
		}else{
			if(!gFirstUpdate){
				if(gBtnLeftIsPressed && gBtnRightIsPressed){
					gFirstUpdate	= true;
					gUpdateStart	= true;
					particle_Orb.gameObject.SetActive(true);
				}
			}else{
				if(gUpdateStart){
					gfDamageAddCountDown	+=	Time.deltaTime;
					// Releasing both buttons ends the charge; holding just one keeps the charge
					// but adds nothing.
					if(!gBtnLeftIsPressed && !gBtnRightIsPressed){
						releaseDamage();
					}else if(gBtnLeftIsPressed && gBtnRightIsPressed){
						// A pause or a dazed player skips the damage step for that frame without
						// releasing the orb.
						if(gameCTL.gameIsPause() || gameCTL.checkPlayerDazeFlag()){ return; }
						
						addDamage();
					}else{
						// 只有一個 按鈕被按著.. 什麼都不做
					}
				}
			}
		}
	}
	
	void addDamage()
	{
		gAddCount ++;
		// Example with a base of 100 and an interval of 50: at frames 9, 18 and 27 the base
		// becomes 100, 150 and 250, while the step grows to 50, 100 and 150. Damage therefore
		// rises faster the longer both buttons are held.
		if(gAddCount %  damageUpdateInterval== 0){
			Debug.Log("<color=red>baseDamageValue =" + gBaseDamageValue + "</color>");
			// Each check fires only on the step where base plus the pending addition moves past
			// the threshold from below, so each threshold lowers the interval once.
			if( gBaseDamageValue <  1000 && gBaseDamageValue + gCurrentDamage > 1000){ damageUpdateInterval--; orbUpdateInterval--;}
			if( gBaseDamageValue <  2000 && gBaseDamageValue + gCurrentDamage > 2000){ damageUpdateInterval--; }
			if( gBaseDamageValue <  3000 && gBaseDamageValue + gCurrentDamage > 3000){ damageUpdateInterval--; orbUpdateInterval--;}
			if( gBaseDamageValue <  4000 && gBaseDamageValue + gCurrentDamage > 4000){ damageUpdateInterval--; }
			if( gBaseDamageValue <  5000 && gBaseDamageValue + gCurrentDamage > 5000){ damageUpdateInterval--; orbUpdateInterval--;}
			if( gBaseDamageValue <  6000 && gBaseDamageValue + gCurrentDamage > 6000){ damageUpdateInterval--; }
			if( gBaseDamageValue <  8000 && gBaseDamageValue + gCurrentDamage > 8000){ damageUpdateInterval--; }
			if( gBaseDamageValue < 10000 && gBaseDamageValue + gCurrentDamage > 10000){ damageUpdateInterval--; }
			
			// The base is raised by the old step before the step grows by gDamageAddInterval,
			// which is why the first step adds nothing.
			gBaseDamageValue	= (uint)(gBaseDamageValue + gCurrentDamage);
			gCurrentDamage		= gCurrentDamage + gDamageAddInterval;
			
			if(GlobatData.GetSoundOnOff()){
				// The charging sound is switched on here and switched off only in releaseDamage.
				addDamageSound.enabled = true;
			}
			particle_Orb.startSize			+=	gAddParticleSizeUnit;
			particle_Lighting.startSize		+=	gAddParticleSizeUnit;
			
		}
	}
	void releaseDamage(){
		
		// A critical doubles the whole stored damage, so both the player's half and the enemy's
		// share double. With a critical of 40, the roll must come in under 20.
		int randomNum		=	GlobatData.dice100();
		if(gameCTL.player.critical * 0.5f  > randomNum){
			gBaseDamageValue	=	gBaseDamageValue * 2;
			audio_manager.playUISoundClip(audio_manager.SoundList.combat_btn_critical);
			gameCTL.playCriticalEffect();
		}
		
		addDamageSound.enabled = false;
		gStartToRelease 						= true;
		gUpdateStart							= false;
		gfParticleShootZoom 					= 0;
		// The orb's size at release becomes the starting point for the shrink in Update.
		gSubParticleOriginalSize				= particle_Orb.startSize;
		// This is integer halving: a stored 251 sends 125 to the player. The death flag is set
		// before that damage is applied.
		if(gBaseDamageValue / 2 > gameCTL.player.hp){
			gameCTL.bPlayerWillDie			=	true;
		}
		
		gameCTL.lifeOrbDamageToPlayer(gBaseDamageValue /2);
		orbMove.PlayForward();
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.attack_lifeOrb);
		// Hiding both buttons ends input for the rest of the panel's life.
		btnLeft.SetActive(false);
		btnRight.SetActive(false);
	}
	
	
	void doEnemyDamage(){
		gStartToRelease = false;
		particle_Blast.Play();
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_ThunderClap);
		
		gameCTL.lifeOrbDamageToEnemy(gBaseDamageValue);
		
		// The three-second delay leaves time for the blast particles and sound before the panel is
		// removed.
		DestroyObject(this.gameObject,3f);
	}
	
	public void pressLeftBtn(bool press){ gBtnLeftIsPressed = press; }
	public void pressRightBtn(bool press){ gBtnRightIsPressed = press; }
}
