/*
 * Plays a timed prize-draw animation. Start fills the prize labels from a fixed name list.
 * doDisplay runs a coroutine that shows each name in turn, counts entrants on a total label, and
 * then picks totalAward random winners. Names cycle through four display labels, and each
 * scheduled addTotal raises the on-screen count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class rewardPanel : MonoBehaviour
{
	public ParticleSystem labelEffect;
	public UILabel[] labelNames;
	public UILabel[] labelDisplayNames;
	public UILabel labelTotal;
	public GameObject finalLabel;
	
	private int total = 0;
	public int totalAward = 3;
	private string[] nameList01 = new string[] { 
													"Alice Moore",
													"Ben Carter",
													"Chloe Baker",
													"Daniel Reed",
													"Emma Grant",
													"Felix Ward",
													"Grace Hale",
													"Henry Stone",
													"Ivy Brooks",
													"Jack Nolan",
													"Kara Fields",
													"Leo Marsh",
													"Mia Tanner",
													"Noah Price",
													"Olive Shaw",
													"Paul Dorsey",
												};
	private void Start()
	{
		string[] nameList = nameList01;
		// labelNames must not be longer than the name list, because it indexes nameList directly.
		for (int i = 0; i < labelNames.Length; i++)
		{	labelNames[i].text = nameList[i];		}
	}
	
	public void doDisplay ()
	{
		StartCoroutine(go());
	}
	
	private IEnumerator go()
	{
		List<string> winner = new List<string>();
		for (int i = 0; i < nameList01.Length; i++)
		{
			// Each name reuses display label i%4, so labelDisplayNames needs at least four
			// entries; the label is snapped back to its tween start and both tweens are reset
			// before they replay.
			labelDisplayNames[i%4].alpha = 0.0f;
			labelDisplayNames[i%4].transform.localPosition = labelDisplayNames[i%4].GetComponent<TweenPosition>().from;
			labelDisplayNames[i%4].GetComponent<TweenPosition>().tweenFactor = 0.0f;
			labelDisplayNames[i%4].GetComponent<TweenAlpha>().tweenFactor = 0.0f;
			
			labelDisplayNames[i%4].text = nameList01[i];
			winner.Add(nameList01[i]);
			
			labelDisplayNames[i%4].GetComponent<TweenPosition>().PlayForward();
			labelDisplayNames[i%4].GetComponent<TweenAlpha>().PlayForward();
			
			// Each name schedules one addTotal, so the count ends at the list length; with 16
			// names spaced 0.5 s apart, the last increment lands at 7.5 + 1.25 = 8.75 s.
			Invoke("addTotal", 1.25f);
			
			yield return new WaitForSeconds(0.5f);
		}
		
		// After the last name it waits 2 s and fades in the total label, then waits 2 s more
		// before drawing winners.
		yield return new WaitForSeconds(2.0f);
		labelTotal.GetComponent<TweenAlpha>().PlayForward();
		
		yield return new WaitForSeconds(2.0f);
		// Winners are drawn without replacement, since each pick is removed from winner, so
		// totalAward must not exceed the name count or the length of labelNames.
		for (int i = 0; i < totalAward; i++)
		{
			int rnd = GlobatData.rndValue(0, winner.Count - 1);
			labelNames[i].text = winner[rnd];
			winner.RemoveAt(rnd);
			
			labelNames[i].GetComponent<TweenAlpha>().PlayForward();
			emitLabelEffect();
			
			yield return new WaitForSeconds(0.5f);
		}
		// finalLabel appears one second after the last winner.
		yield return new WaitForSeconds(1.0f);
		finalLabel.SetActive(true);
	}
	
	/// <summary>
	/// Restarts the scale pop on the total label and shows the incremented count after the fixed
	/// prefix.
	/// </summary>
	public void addTotal()
	{
		labelTotal.GetComponent<TweenScale>().tweenFactor = 0.0f;
		labelTotal.GetComponent<TweenScale>().PlayForward();
		total += 1;
		labelTotal.text = "抽獎人數：" + total.ToString();
	}
	
	public void emitLabelEffect()
	{	labelEffect.Emit(30);	}
}
