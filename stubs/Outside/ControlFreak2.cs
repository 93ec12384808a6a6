// Stand-in for the Control Freak 2 touch-input plug-in (not its code): a key or button is down for the
// one frame in which the host pressed it (Engine.Pressed).
using UnityEngine;

namespace ControlFreak2
{
	public static class CF2Input
	{
		public static bool GetButtonDown(string buttonName) { return Engine.Pressed.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return Engine.Pressed.Contains(key.ToString()); }
	}
}
