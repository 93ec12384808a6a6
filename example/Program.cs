// The start: a console host in Unity's place. It registers the three scenes, loads scene 0 and then
// takes one command a line from standard input (see README.md), running a frame after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main(string[] args)
	{
		// The first argument not starting with "--" names the prefs file: for "save.txt --offline"
		// it is save.txt, and with no such argument it is playerprefs.txt.
		PlayerPrefs.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "playerprefs.txt");
		// Set before the first scene opens, so that scene already reads NotReachable.
		if (args.Contains("--offline")) Engine.Reachability = NetworkReachability.NotReachable;
		Scenes.Register();
		// Scene 0 exists only once Register has run, so these calls must stay in this order.
		Engine.Open(0);
		Engine.Frame(2);
		string line;
		// Input stops at the end of the stream or as soon as a script asks to quit; either way the
		// prefs are then saved.
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// Blank lines and lines starting with # get no echo and no frame.
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			// Empty entries are dropped, so repeated spaces do not shift the words.
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
		PlayerPrefs.Save();
	}

	static GameObject Find(string name)
	{
		// Only active objects count, so an object inside a hidden panel is not found here.
		GameObject go = Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		if (!go) Console.WriteLine("no active object " + name);
		return go;
	}

	/// <summary>Runs one command, then a frame.</summary>
	public static void Run(string[] words)
	{
		// Commands that return here run no extra frame: "frames 3" runs three frames, while "key
		// Jump" runs one frame in which Jump is pressed.
		switch (words[0])
		{
			case "frames":
				Engine.Frame(int.Parse(words[1]));
				return;
			case "key":
				Engine.Pressed.Add(words[1]);
				break;
			case "net":
				Engine.Reachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "show":
				Show();
				return;
			case "answer":
				int number;
				// A third word that parses as an integer is kept as an int, anything else as the
				// string: "answer x 5" stores 5.
				Engine.Answers[words[1]] = int.TryParse(words[2], out number) ? (object)number : words[2];
				return;
			case "prefs":
				foreach (var pref in PlayerPrefs.All) Console.WriteLine("  " + pref.Key + " = " + pref.Value);
				return;
			case "pick":
				GameObject dropdown = Find(words[1]);
				if (dropdown) dropdown.GetComponent<Dropdown>().value = int.Parse(words[2]);
				break;
			default:
				// SetActive searches inactive objects too, so a hidden panel can be shown; any
				// word but "true" hides it.
				if (words.Length > 1 && words[1] == "SetActive")
				{
					GameObject panel = Engine.Objects.FirstOrDefault(g => g.name == words[0]);
					if (panel) panel.SetActive(words[2] == "true");
				}
				else
				{
					GameObject target = Find(words[0]);
					// Any other line is "Name Method [argument]", sent to the active object with
					// RequireReceiver.
					if (target && words.Length > 1) target.SendMessage(words[1], Argument(target, words), SendMessageOptions.RequireReceiver);
				}
				break;
		}
		Engine.Frame();
	}

	/// <summary>The message's argument, as the method takes it: @Name is that object or its component.</summary>
	static object Argument(GameObject target, string[] words)
	{
		Type type = Engine.ParameterType(target, words[1]);
		// With no third word, or no parameter type for the method, no argument is sent.
		if (words.Length < 3 || type == null) return null;
		string arg = words[2];
		if (arg.StartsWith("@"))
		{
			GameObject other = Find(arg.Substring(1));
			// @Name gives the object itself for a GameObject parameter or when no active object
			// has that name; otherwise it gives that object's component of the parameter type.
			return type == typeof(GameObject) || !other ? (object)other : other.GetComponent(type);
		}
		// A Collision is built from one number, used as relativeVelocity.z: "4.5" gives (0, 0,
		// 4.5).
		if (type == typeof(Collision)) return new Collision { relativeVelocity = new Vector3(0, 0, float.Parse(arg, CultureInfo.InvariantCulture)) };
		// Parsed with the invariant culture, so "0.5" reads the same in every locale.
		return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
	}

	/// <summary>Prints the active objects with what a player would see or hear of them.</summary>
	static void Show()
	{
		Console.WriteLine("scene " + Engine.SceneName);
		Console.WriteLine("  AudioListener volume " + AudioListener.volume.ToString("F2") + ", quality level " + QualitySettings.GetQualityLevel());
		foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			string seen = "";
			Text text = go.GetComponent<Text>();
			if (text) seen += " text \"" + text.text + "\"";
			Image image = go.GetComponent<Image>();
			if (image) seen += " fill " + image.fillAmount.ToString("F2") + (image.sprite ? " sprite " + image.sprite.name : "");
			Dropdown dropdown = go.GetComponent<Dropdown>();
			if (dropdown) seen += " value " + dropdown.value;
			Button button = go.GetComponent<Button>();
			if (button && button.interactable) seen += " button";
			Light light = go.GetComponent<Light>();
			if (light) seen += " intensity " + light.intensity.ToString("F2");
			AudioSource audio = go.GetComponent<AudioSource>();
			if (audio && audio.isPlaying) seen += " plays " + audio.playing.name + " pitch " + audio.pitch.ToString("F2");
			// UI objects report their local position and others their world position; either is
			// printed only when it or the rotation is non-zero.
			Vector3 at = go.transform is RectTransform ? go.transform.localPosition : go.transform.position, turned = go.transform.eulerAngles;
			if (at.magnitude > 0 || turned.magnitude > 0) seen += " at " + at + " turned " + turned;
			Console.WriteLine("  " + go.name + seen);
		}
	}
}
