/*
 * Shows one exchange offer based on GlobatData's iapFirstPage: 1 for gold, 2 for shard, any other
 * value for diamond. It sets the message and shows only that button. clickBtn fades the panel out
 * by reversing its TweenAlpha and destroys it after one second.
 */
using UnityEngine;

public class askIAPPanel : MonoBehaviour {

	public UILabel messageLabel;
	
	public GameObject btnGold;
	public GameObject btnShard;
	public GameObject btnDiamon;

// Use this for initialization
	void Start () {

			if(GlobatData.gv().iapFirstPage == 1)
			{
				messageLabel.text = Localization.Get("IAP_Message_ExchangeGold");

				btnGold.SetActive(true);
				btnShard.SetActive(false);
				btnDiamon.SetActive(false);
			}
			else
			if(GlobatData.gv().iapFirstPage == 2)
			{
				messageLabel.text = Localization.Get("IAP_Message_ExchangeShard");

				btnGold.SetActive(false);
				btnShard.SetActive(true);
				btnDiamon.SetActive(false);
			}
			else
			{
				messageLabel.text = Localization.Get("IAP_Message_ExchangeDiamon");

				btnGold.SetActive(false);
				btnShard.SetActive(false);
				btnDiamon.SetActive(true);
			}

	}

	public void clickBtn()
	{
		transform.GetComponent<TweenAlpha>().PlayReverse();
		DestroyObject(transform.gameObject, 1.0f);
	}
}
