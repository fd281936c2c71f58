/*
 * Reskins the combat QTE buttons for a chosen sigil type and sets the sound the combat controller
 * plays for QTE presses. initQteUI reads the saved sigil setting and passes it to changeQteUI.
 * changeQteUI builds each button's sprite names from a per-sigil prefix plus a per-button base
 * name. It then passes the same sigil to the two skill and two raise background widgets so they
 * match the buttons.
 */
using UnityEngine;

public class changeQteBtnSkin : MonoBehaviour {

	public pressQTEBtn[] qteButtons;
	public sceneCtl_combat controller;
	public changableStaticUI skillBG_R;
	public changableStaticUI skillBG_L;
	public changableStaticUI raiseBG_R;
	public changableStaticUI raiseBG_L;
	public changableStaticUI lootDialog;
	
	/// <summary>
	/// Indexed by the integer value of GlobatData.sigilType, as is sigilSndArray. Both hold 14
	/// entries and must stay in the same order as that enum, or a sigil gets another sigil's
	/// sprites or sound.
	/// </summary>
	private string[] sigilArray = new string[]{
		"",
		"Discernment_",
		"Gorgeous_",
		"Chaos_",
		
		"Calm_",
		"Promise_",
		"Quaint_",
		
		"Glory_",
		"Ancient_",
		"Grandmaster_",
		
		"Shimmer_",
		"Jewelry_",
		"Hegemony_",
		"Mystic_",
		};
	
	private audio_manager.SoundList[] sigilSndArray = new audio_manager.SoundList[]{
		audio_manager.SoundList.rune_symbol_btn,
		audio_manager.SoundList.rune_symbol_Discernment,
		audio_manager.SoundList.rune_symbol_Gorgeous,
		audio_manager.SoundList.rune_symbol_Chaos,
		
		audio_manager.SoundList.rune_symbol_Calm,
		audio_manager.SoundList.rune_symbol_Promise,
		audio_manager.SoundList.rune_symbol_Quaint,
		
		audio_manager.SoundList.rune_symbol_Glory,
		audio_manager.SoundList.rune_symbol_Ancient,
		audio_manager.SoundList.rune_symbol_Grandmaster,
		
		audio_manager.SoundList.rune_symbol_Shimmer,
		audio_manager.SoundList.rune_symbol_Jewelry,
		audio_manager.SoundList.rune_symbol_Hegemony,
		audio_manager.SoundList.rune_symbol_Mystic,
	};
	
	
	public void initQteUI(){
		GlobatData.sigilType temp = GlobatData.getSigilSetingDB();
		
		changeQteUI(temp);
	}
	
	public void changeQteUI(GlobatData.sigilType s){
		
		// Indexed by btnNum-1, so btnNum must be 1 to 6. The order is not numeric: btnNum 4 gives
		// index 3, "qte02_n", and with sigil value 1 the normal sprite becomes
		// "Discernment_qte02_n".
		string[] n = new string[6]{
			"qte01_n",
			"qte03_n",
			"qte06_n",
			
			"qte02_n",
			"qte05_n",
			"qte04_n"
		};
		
		
		string[] p = new string[6]{
			"qte01",
			"qte03",
			"qte06",
			
			"qte02",
			"qte05",
			"qte04"
		};
		
		
		for(int i =0; i < qteButtons.Length; i++){
			// The normal, disabled and hover states all share the _n sprite. Only the pressed
			// state uses the matching name from p.
			qteButtons[i].GetComponent<UIButton>().normalSprite =  sigilArray[(int)s] + n[qteButtons[i].btnNum-1];
			qteButtons[i].GetComponent<UIButton>().disabledSprite =  sigilArray[(int)s] + n[qteButtons[i].btnNum-1];
			qteButtons[i].GetComponent<UIButton>().hoverSprite = sigilArray[(int)s] + n[qteButtons[i].btnNum-1];		
			qteButtons[i].GetComponent<UIButton>().pressedSprite = sigilArray[(int)s] + p[qteButtons[i].btnNum-1];
		}
		
		controller.gQteSnd = sigilSndArray[(int)s];
		
		skillBG_R.setSkinForSigilBtn(s);
		skillBG_L.setSkinForSigilBtn(s);
		
		raiseBG_R.setSkinForSigilBtn(s);
		raiseBG_L.setSkinForSigilBtn(s);
	
	}

}
