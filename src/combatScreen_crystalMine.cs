/*
 * Runs the timed crystal mining mini-game. Awake loads the crystal layer textures for the current
 * mine type and level, and setupParameter sets the crystal scale and hit intervals. pressStartBtn
 * tells the controller to start, and countDownBarStart begins the countdown that Update advances.
 * Each hitCrystal call returns that hit's damage, and some hits remove one crystal layer. When the
 * countdown reaches zero, the controller's endMine runs and the loot is shown one second later.
 */
using UnityEngine;

public class combatScreen_crystalMine : MonoBehaviour {
	
	/// <summary>
	/// The countdown length in seconds. It also fixes when the near-end sound plays: five seconds
	/// before the end.
	/// </summary>
	private float VALUE_CHANGE_DURATION = 20;
	
	/// <summary>
	/// Every hitInterval-th hit deals 1 damage, and every fourth such hit deals 4 instead.
	/// setupParameter overwrites this value.
	/// </summary>
	public int hitInterval = 4;
	
	public GameObject[] textureCrystalAry;
	
	public TweenRotation shakeEffect;
	public ParticleSystem particle_hitNormal;
	public ParticleSystem particle_hitBig;
	
	private float currentCountDownDur;
	private int bigHitInterval;
	private int hp;
	private int currentTextureIdx;
	
	/// <summary>
	/// Possible shake targets for shakeEffect, chosen by updateShakeEffect. Start sets vec1 as the
	/// first target.
	/// </summary>
	private Vector3 vec1 = new Vector3(5,0,-5);
	private Vector3 vec2 = new Vector3(0,5,5);
	private Vector3 vec3 = new Vector3(-5,0,-5);
	private Vector3 vec4 = new Vector3(0,-5,5);
	
	
	public enum mineLV{
		MINE_LV1,
		MINE_LV2,
		MINE_LV3,
	}
	
	public enum mineType{
		MINE_SHARD_LV1,
		MINE_CRYSTAL_RED,
		MINE_CRYSTAL_GREEN,
		MINE_CRYSTAL_PURPLE,
		MINE_CRYSTAL_WHITE,
		MINE_CRYSTAL_YELLOW,
		MINE_CRYSTAL_BLUE,
		/// <summary>
		/// Shares the value 0 with MINE_SHARD_LV1, so getTestureArray treats it as the shard mine.
		/// </summary>
		MINE_CRYSTAL_R1 = 0,	// base of the crystal mines: MINE_CRYSTAL_R1 + 1..6 is RED..BLUE
	}
	
	/// <summary>
	/// Each mine array holds six texture names, loaded from Screen_Combat/crystalMine/, one per
	/// crystal layer.
	/// </summary>
	public static string[] ary_shardLv1 = new string[]{
		"符文晶礦-01",
		"符文晶礦-02",
		"符文晶礦-03",
		"符文晶礦-04",
		"符文晶礦-05",
		"符文晶礦-06"
	};
	
	public static string[] ary_shardLv2 = new string[]{
		"符文晶礦a-01",
		"符文晶礦a-02",
		"符文晶礦a-03",
		"符文晶礦a-04",
		"符文晶礦a-05",
		"符文晶礦a-06"
	};
	
	public static string[] ary_shardLv3 = new string[]{
		"符文晶礦b-01",
		"符文晶礦b-02",
		"符文晶礦b-03",
		"符文晶礦b-04",
		"符文晶礦b-05",
		"符文晶礦b-06"
	};
	
	public static string[] ary_crystal_red = new string[]{
		"紅符晶礦-01",
		"紅符晶礦-02",
		"紅符晶礦-03",
		"紅符晶礦-04",
		"紅符晶礦-05",
		"紅符晶礦-06"
	};
	
	public static string[] ary_crystal_yellow = new string[]{
		"黃符晶礦-01",
		"黃符晶礦-02",
		"黃符晶礦-03",
		"黃符晶礦-04",
		"黃符晶礦-05",
		"黃符晶礦-06"
	};
	
	public static string[] ary_crystal_purple = new string[]{
		"紫符晶礦-01",
		"紫符晶礦-02",
		"紫符晶礦-03",
		"紫符晶礦-04",
		"紫符晶礦-05",
		"紫符晶礦-06"
	};
	
	public static string[] ary_crystal_green = new string[]{
		"綠符晶礦-01",
		"綠符晶礦-02",
		"綠符晶礦-03",
		"綠符晶礦-04",
		"綠符晶礦-05",
		"綠符晶礦-06"
	};
	
	public static string[] ary_crystal_white = new string[]{
		"白符晶礦-01",
		"白符晶礦-02",
		"白符晶礦-03",
		"白符晶礦-04",
		"白符晶礦-05",
		"白符晶礦-06"
	};
	
	public static string[] ary_crystal_blue = new string[]{
		"藍符晶礦-01",
		"藍符晶礦-02",
		"藍符晶礦-03",
		"藍符晶礦-04",
		"藍符晶礦-05",
		"藍符晶礦-06"
	};
	
	
	/// <summary>
	/// Shard mines pick their array by gMineLV, and any level other than LV2 or LV3 uses the first
	/// set. Coloured mines ignore the level. A type with no match falls back to ary_shardLv1.
	/// </summary>
	string[] getTestureArray(mineType type){
		
		if(type == mineType.MINE_SHARD_LV1){

			if(GlobatData.gv().gMineLV == mineLV.MINE_LV3){
				return ary_shardLv3;
			}else if(GlobatData.gv().gMineLV == mineLV.MINE_LV2){
				return ary_shardLv2;	
			}else {
				return ary_shardLv1;
			}
				
		}else if(type == mineType.MINE_CRYSTAL_RED){
			return ary_crystal_red;
		}else if(type == mineType.MINE_CRYSTAL_GREEN){
			return ary_crystal_green;
		}else if(type == mineType.MINE_CRYSTAL_BLUE){
			return ary_crystal_blue;
		}else if(type == mineType.MINE_CRYSTAL_PURPLE){
			return ary_crystal_purple;
		}else if(type == mineType.MINE_CRYSTAL_WHITE){
			return ary_crystal_white;
		}else if(type == mineType.MINE_CRYSTAL_YELLOW){
			return ary_crystal_yellow;
		}else {
			return ary_shardLv1;
		}
	}
	
	void Awake()
	{
		string[] test = getTestureArray(GlobatData.gv().gMineType);
		
		// test[i] is read for every layer, so textureCrystalAry may hold at most six objects.
		for(int i = 0; i < textureCrystalAry.Length; i++){
			
			string path = "Screen_Combat/crystalMine/" + test[i];
			
			Texture2D newTexture = (Texture2D)Resources.Load(path, typeof(Texture2D));
			
			textureCrystalAry[i].GetComponent<UITexture>().mainTexture = newTexture;
		}
	}
	
	private sceneCtl_combat controller;
	
	public Transform crystalContainer;
	
	public GameObject startBtn;
	
	public GameObject countDownContainer;
	public GameObject countDownEndContainer;
	
	[HideInInspector]
	public UISprite countDownBar;
	[HideInInspector]
	public UILabel countDownLabel;
	
	public TweenAlpha blackLayer;
	
	// Use this for initialization
	void Start () {
		controller = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<sceneCtl_combat>();
		
		// Starts one past the last layer, so the first big hit hides the last element of
		// textureCrystalAry.
		currentTextureIdx = textureCrystalAry.Length;
		shakeEffect.to = vec1;
		
	}
	private bool gCountDownStart = false;
	
	// Update is called once per frame
	void Update () {
		if(!gCountDownStart) {
			return;
		}
		
		currentCountDownDur += Time.deltaTime;
		// Mathf.Lerp clamps its fraction to 1, so the value falls linearly and reaches exactly 0.
		// After 5 s it is lerp(20, 0, 0.25) = 15, and the bar fill is 0.75.
		float newValue = Mathf.Lerp(VALUE_CHANGE_DURATION, 0, currentCountDownDur/VALUE_CHANGE_DURATION);
		
		countDownLabel.text = newValue.ToString("F1");
		countDownBar.fillAmount = newValue/VALUE_CHANGE_DURATION;
		
		// gCountDownStart is cleared first, so this end block runs only once.
		if (newValue == 0) {
			gCountDownStart = false;
			audio_manager.playUISoundClip(audio_manager.SoundList.mine_end);
			
			controller.endMine();
			
			blackLayer.PlayReverse();
			countDownEndContainer.SetActive(true);
			
			audio_manager.stopBGM();
			Invoke("displayLoot", 1);
		}

	}
	
	public void playCountDownSound() {
		audio_manager.playUISoundClip(audio_manager.SoundList.mine_count_down);
	}
	
	public void playStartSound() {
		audio_manager.playUISoundClip(audio_manager.SoundList.mine_start);
	}
	
	public void countDownBarStart() {
		gCountDownStart = true;
		
		audio_manager.playBGM(audio_manager.BGMList.BGM_COMBAT_MISSION03);
		// Fires at 15 s, five seconds before the countdown ends.
		Invoke("playNearEndSound", VALUE_CHANGE_DURATION-5);
	}
	
	void displayLoot() {
			
		controller.displayMineLoot();
	}
	
	void playNearEndSound() {
		audio_manager.playUISoundClip(audio_manager.SoundList.mine_near_end);
	}
	
	public void pressStartBtn(){
		startBtn.SetActive(false);
		controller.startMine();
		
		countDownContainer.SetActive(true);
		audio_manager.stopBGM();
	}
	
	public void setupParameter(float scale, int interval){
		crystalContainer.localScale = new Vector3(scale, scale, 1);
		
		hitInterval = interval;
		// hitCrystal takes remainders by both intervals, so this must run with a nonzero interval
		// before the first hit. An interval of 4 gives a big hit every 16 hits.
		bigHitInterval = hitInterval *4;
		
		countDownBar.fillAmount = 1;
		countDownLabel.text = VALUE_CHANGE_DURATION.ToString("F1");
	}
	
	public int hitCrystal(){
		hp ++;
		
		int dmg = 0;
		
		// With interval 4, hits 4, 8 and 12 return 1, hit 16 returns 4 and removes a layer, and
		// all other hits return 0. Every hit still emits one normal particle, plays the pickaxe
		// sound and restarts the shake.
		if(hp % bigHitInterval == 0){
			updateCrystalTexture();
			particle_hitBig.Emit(hitInterval);
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_shard_hit_big);
			dmg = 4;
		}else if(hp % hitInterval == 0){
			audio_manager.playUISoundClip(audio_manager.SoundList.crystal_shard_hit_normal);
			dmg = 1;
		}
		particle_hitNormal.Emit(1);
		audio_manager.playRuneSoundClip(audio_manager.RuneSoundList.hit_pickaxe);
		
		shakeEffect.ResetToBeginning();
		shakeEffect.PlayForward();
		
		return dmg;
	}
	
	public void updateShakeEffect(){
		
		// Results 1 to 4 pick the matching vector. Any other result keeps the current target.
		switch(GlobatData.rndValue(1,4)){
		case 1:
			shakeEffect.to = vec1;
			break;
		case 2:
			shakeEffect.to = vec2;
			break;
		case 3:
			shakeEffect.to = vec3;
			break;
		case 4:
			shakeEffect.to = vec4;
			break;
		}
		
	}
	
	void updateCrystalTexture(){
		// A layer is hidden only while the index stays above 0, so element 0 is never hidden here.
		currentTextureIdx--;
		if(currentTextureIdx > 0){
			textureCrystalAry[currentTextureIdx].SetActive(false);
		}
	}
	
}
