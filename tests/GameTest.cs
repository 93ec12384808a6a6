using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does: the engine cleared, the scenes registered, scene 0 loaded and
/// run on into the menu.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Open(0);
		Engine.Frame(2);
	}

	protected static GameObject Obj(string name)
	{
		return Engine.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).First();
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Obj(name).GetComponent<T>();
	}

	protected static bool Active(string name)
	{
		return Obj(name).activeInHierarchy;
	}

	/// <summary>A button press or a message to an active object, then a frame.</summary>
	protected static void Send(string name, string method, object value = null)
	{
		Assert.True(Active(name), name + " is not active");
		Obj(name).SendMessage(method, value, SendMessageOptions.RequireReceiver);
		Engine.Frame();
	}

	protected static int Printed(string text)
	{
		return Engine.Printed.Count(line => line.Contains(text));
	}

	protected static string Text(string name)
	{
		return Get<UnityEngine.UI.Text>(name).text;
	}

	/// <summary>From the menu into level N of the game with the equipped weapon, through its objective panel.</summary>
	protected static void Play(int level, bool start = true)
	{
		Send("MainMenu", "PlayButtonClick");
		Send("LevelPanel", "LevelIndex", level);
		Send("WeaponPanel", "EquipButtonClick");
		Engine.Frame(44);
		if (start) Send("UIController", "ObjectstartBtnClikck");
	}

	protected static void Kill(int from, int to)
	{
		for (int i = from; i <= to; i++) Send("Enemy" + i, "Damage", 100f);
	}

	protected static void Touch(string name)
	{
		Send(name, "OnTriggerEnter", Get<Collider>("Player"));
	}
}
