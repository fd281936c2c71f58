/*
 * Fills the rune information panel for the rune currently selected on sceneCtl_characterSum. It
 * loads the icon from Resources by a path from GlobatData and fills in the name, level, cost,
 * cooldown, description, class and type, and six crystal percentages. controlScript is resolved in
 * Start from controlcamera, so updateDisplayInfo, which other scripts also call after applying
 * crystal changes, needs Start to have run. A click marks the panel as displayed and then
 * refreshes it.
 */
using UnityEngine;

public class playerSum_btnInfo : MonoBehaviour {

	public Camera controlcamera; // sceneCtl_characterSum

    public UITexture texture_runeIcon;
    public UISubLabel label_Name;
    public UISubLabel label_Level;
    public UISubLabel label_Cost;
    public UISubLabel label_CoolDown;
    public UISubLabel label_Type; //[fighter]-[general]

    public UISubLabel label_Description;

    public UISubLabel label_ability_Red;
    public UISubLabel label_ability_Green;
    public UISubLabel label_ability_Pruple;
    public UISubLabel label_ability_White;
    public UISubLabel label_ability_Yellow;
    public UISubLabel label_ability_Blue;
    
    
    private sceneCtl_characterSum controlScript;
    
    
  void OnClick()
  {

      // The flag is set on the controller before the refresh, so the controller already sees the
      // panel as open.
      controlScript.panelInfoIsDisplay = true;
      
      updateDisplayInfo();
  }
  
  void Start()
  {
      controlScript = controlcamera.GetComponent<sceneCtl_characterSum>();
  }
  
  public void updateDisplayInfo()
  {        
      // Reads the controller's selection on every call, so the panel always shows the latest
      // choice rather than a cached rune.
      Rune rObj = Rune.getPlayerRune(controlScript.selectedRune);

      string ImageFile = GlobatData.getRuneImage(rObj.ID);
      // Resources.Load returns null for a missing path, which leaves the icon without a texture.
      Texture2D Button = (Texture2D)Resources.Load(ImageFile, typeof(Texture2D));
        
      texture_runeIcon.mainTexture = (Texture)Button;        

      label_Name.setTextContent(rObj.name);
      label_Level.setTextContent(Localization.Get("Info_Lv") + rObj.LV.ToString());
      label_Cost.setTextContent(Localization.Get("Info_Cost") +  rObj.cost.ToString());
      // The cooldown is shown with one decimal, for example 2.5.
      label_CoolDown.setTextContent(Localization.Get("Info_Cooldown") + rObj.coolDown.ToString("F1"));
        

  
      label_Description.setTextContent(Rune.runeDescription(rObj.ID, (int)rObj.LV, false));

      // The class name and type name are joined by " - ".
      label_Type.setTextContent(Rune.runeClassName(rObj.ID) + " - " + Rune.runeTypeName(rObj));



        setAbilityDisplay();

  }

  //顯示runes的能力值
    private void setAbilityDisplay()
    {
        // Each of the six colours is read separately for the selected rune and shown as a whole
        // number with '%'.
        Rune.RuneGameList currentRune = controlScript.selectedRune;
        int red = GlobatData.getRuneCrystalPercentage(currentRune, GlobatData.crystalType.CRYSTAL_RED);
        int green = GlobatData.getRuneCrystalPercentage(currentRune, GlobatData.crystalType.CRYSTAL_GREEN);
        int blue = GlobatData.getRuneCrystalPercentage(currentRune, GlobatData.crystalType.CRYSTAL_BLUE);
        int yellow = GlobatData.getRuneCrystalPercentage(currentRune, GlobatData.crystalType.CRYSTAL_YELLOW);
        int white = GlobatData.getRuneCrystalPercentage(currentRune, GlobatData.crystalType.CRYSTAL_WHITE);
        int purple = GlobatData.getRuneCrystalPercentage(currentRune, GlobatData.crystalType.CRYSTAL_PURPLE);

        label_ability_Red.setTextContent(red.ToString() + "%");
        label_ability_Green.setTextContent(green.ToString() + "%");
        label_ability_Pruple.setTextContent(purple.ToString() + "%");
        label_ability_White.setTextContent(white.ToString() + "%");
        label_ability_Yellow.setTextContent(yellow.ToString() + "%");
        label_ability_Blue.setTextContent(blue.ToString() + "%");
    }

}
