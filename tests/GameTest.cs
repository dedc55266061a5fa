using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in and the game's singletons are static: each test starts from a fresh
/// engine, fresh singletons and its own PlayerPrefs and service files.
/// </summary>
public abstract class GameTest
{
	protected readonly string folder = Path.Combine(Path.GetTempPath(), "maze-tests", Guid.NewGuid().ToString("N"));
	protected Host host = new Host();

	protected GameTest()
	{
		Directory.CreateDirectory(folder);
		Reset();
	}

	/// <summary>Ends the game as the host does and starts it again on the same files.</summary>
	protected string Restart()
	{
		host.End();
		Reset();
		host = new Host { imgui = host.imgui, keyboard = host.keyboard, tap = host.tap };
		return Start();
	}

	private void Reset()
	{
		Environment.SetEnvironmentVariable("SOCIAL_FILE", Path.Combine(folder, "social.txt"));
		Environment.SetEnvironmentVariable("SOCIAL_PLAYER", null);
		PlayerPrefs.Open(Path.Combine(folder, "prefs.json"));
		foreach (GameObject go in Engine.roots.ToArray())
			UnityEngine.Object.Destroy(go);
		Engine.coroutines.Clear();
		Engine.answers.Clear();
		Engine.sceneToLoad = -1;
		Time.timeScale = 1f;
		Input.axes.Clear();
		Input.buttonsDown.Clear();
		Input.touches.Clear();
		AudioSource.played.Clear();
		Application.quitting = false;
		Social.Active = new Local();
		Local.user = new LocalUser();
		UnityEngine.Advertisements.Advertisement.ready = true;
		UnityEngine.Advertisements.Advertisement.answer = UnityEngine.Advertisements.ShowResult.Finished;
		UnityEngine.Purchasing.Store.answersPaid = false;
		UnityEngine.Purchasing.Store.owned.Clear();
		Database.Texts.Clear();
		Fresh(GameManager.Instance());
		Fresh(Database.Instance());
		Fresh(GooglePlayIntegration.Instance());
		Fresh(GameCenterIntegration.Instance());
		Fresh(MyDebug.Instance());
	}

	/// <summary>Gives the singleton the fields of a newly made one.</summary>
	private static void Fresh(object singleton)
	{
		object made = Activator.CreateInstance(singleton.GetType(), true);
		foreach (FieldInfo field in singleton.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			field.SetValue(singleton, field.GetValue(made));
	}

	protected static GameManager Game
	{
		get { return GameManager.Instance(); }
	}

	/// <summary>Starts the game as the start command does, and returns the first screen.</summary>
	protected string Start()
	{
		return host.Begin();
	}

	protected string Do(params string[] commands)
	{
		string screen = null;
		foreach (string command in commands)
			screen = host.Execute(command);
		return screen;
	}

	/// <summary>A player who chose to play offline before.</summary>
	protected void OfflinePlayer(Action<ThePlayer> change = null)
	{
		var player = new ThePlayer();
		if (change != null)
			change(player);
		PlayerPrefs.SetInt("connectionMode", (int)ConnectionMode.Offline);
		PlayerPrefs.SetString("lastPlayerID", "local");
		PlayerPrefs.SetString("local", GameManager.PlayerDataSerializeToBase64String(player));
	}

	/// <summary>What the action prints to standard output.</summary>
	protected static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
