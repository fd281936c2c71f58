// Stand-in for the unity-android-permissions plug-in (AndroidPermissionsManager); not the real library.
// A request grants each permission and, as the Java side does, calls the proxy's OnPermissionGranted(name) by name.
using UnityEngine;

public static class AndroidPermissionsManager
{
	public static void RequestPermission(string[] permissionNames, AndroidJavaProxy callback)
	{
		foreach (string name in permissionNames) {
			UniAndroidPermission.granted.Add(name);
			callback.GetType().GetMethod("OnPermissionGranted").Invoke(callback, new object[] { name });
		}
	}
}
