/*
 * Turns on the debug flag once more than 20 clicks land inside one five-second window; the counter
 * and the timer reset every five seconds.
 */
using UnityEngine;

public class debug_label : MonoBehaviour
{
	private int debugCnt;
	private float currentTime;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		currentTime += Time.deltaTime;
		if (currentTime > 5.0f)
		{
			debugCnt = 0;
			currentTime = 0.0f;
		}
	}
	
    void OnClick()
    {
		debugCnt++;
		
		if (debugCnt > 20)
		{
			GlobatData.gv().TEST_FLAG_ENABLE_DEBUG_FUNCTION = true;
		}
    }
}
