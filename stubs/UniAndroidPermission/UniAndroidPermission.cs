// Stand-in for the UniAndroidPermission plug-in (asks whether an Android permission is granted); not the real library.
// The device's granted permissions are a static set that starts empty; AndroidPermissionsManager grants into it.
using System.Collections.Generic;

public enum AndroidPermission { WRITE_EXTERNAL_STORAGE }

public static class UniAndroidPermission
{
	/// <summary>Granted permissions by full name, e.g. "android.permission.WRITE_EXTERNAL_STORAGE".</summary>
	internal static readonly HashSet<string> granted = new HashSet<string>();

	public static bool IsPermitted(AndroidPermission permission) => granted.Contains("android.permission." + permission);

	/// <summary>Engine reset: no permission granted.</summary>
	internal static void Reset() => granted.Clear();
}
