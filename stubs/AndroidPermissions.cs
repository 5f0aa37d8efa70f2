// Stand-in for the Android permission plugin and the device's permission prompt: it keeps the granted
// set, and a request answers each name with the device user's answer, UserGrants.
using System;
using System.Collections.Generic;

public class AndroidPermissionCallback
{
	internal Action<string> onGranted, onDenied;

	public AndroidPermissionCallback(Action<string> onGranted, Action<string> onDenied)
	{
		this.onGranted = onGranted;
		this.onDenied = onDenied;
	}
}

public static class AndroidPermissionsManager
{
	public static bool UserGrants = true;
	public static HashSet<string> Granted = new HashSet<string>();

	public static bool IsPermissionGranted(string name) { return Granted.Contains(name); }

	public static void RequestPermission(string[] names, AndroidPermissionCallback callback)
	{
		foreach (string name in names)
		{
			if (UserGrants)
			{
				Granted.Add(name);
				callback.onGranted(name);
			}
			else
				callback.onDenied(name);
		}
	}
}
