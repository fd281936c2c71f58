/*
 * Fills title and description labels with localized text keyed by this object's name, plus "_C"
 * for the description.
 */
using UnityEngine;

public class userManual_titleBtn : MonoBehaviour 
{
    public UILabel title;
    public UILabel description;

	void Start ()
    {
        title.text = Localization.Get(transform.name);
        description.text = Localization.Get(transform.name + "_C");
	}
}
