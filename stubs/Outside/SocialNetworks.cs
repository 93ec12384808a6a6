// Stand-in for the device's share sheet plug-in (not its code): it prints what would be shared.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL(string title, string url) { Debug.Log("Share " + title + " " + url); }
}
