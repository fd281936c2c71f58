using UnityEngine;

/// <summary>
/// Drag-and-drop item of the god gift slots. Its god name keys serve every god name display.
/// </summary>
public class CustomDragDropItem : MonoBehaviour {
	/// <summary>
	/// God name keys, indexed by (int)GlobatData.crystalType: red, green, blue, yellow, white,
	/// purple.
	/// </summary>
	public static string[] godNameArray = new string[] {"GOD_NAME_RED", "GOD_NAME_GREEN", "GOD_NAME_BLUE", "GOD_NAME_YELLOW", "GOD_NAME_WHITE", "GOD_NAME_PURPLE"};
}
