/*
 * Immediately loads the level named in GlobatData.gv().sceneToLoad when this object starts.
 */
using UnityEngine;

public class sceneCtl_Loading : MonoBehaviour
{
	private void Start()
	{
		Application.LoadLevel(GlobatData.gv().sceneToLoad);
	}
}
