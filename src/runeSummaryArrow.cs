/*
 * A page arrow that calls controller.nextPage when isNext is true (the default) and
 * controller.previousPage otherwise.
 */
using UnityEngine;

public class runeSummaryArrow : MonoBehaviour {

	public runeSummaryController controller;
    public bool isNext = true;    
    void OnClick()
    {
        if(isNext)
            controller.nextPage();
        else
            controller.previousPage();
    }
}
