using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved data, PlayerPrefs and snapshots in a new temporary folder, and
/// builds its scene as the example does; what the stand-ins print is kept in Printed.
/// </summary>
public abstract class Lobby_Test : IDisposable {

	readonly StringWriter printed = new StringWriter();
	readonly TextWriter console = Console.Out;
	protected readonly string Folder = Directory.CreateTempSubdirectory().FullName;

	protected Lobby_Test()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Folder, "prefs.json"));
		Environment.SetEnvironmentVariable("PLAYGAMES_SNAPSHOTS", Path.Combine(Folder, "snapshots"));
		Environment.SetEnvironmentVariable("PLAYGAMES_PLAYER_NAME", "Tester");
		Environment.SetEnvironmentVariable("PLAYGAMES_PLAYER_ID", "id-test");
		Engine.Clear();
		Engine.QuitRequested = false;
		Console.SetOut(printed);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Clear();
	}

	protected string Printed { get { return printed.ToString(); } }
	protected static GameData Data { get { return DataManager.Instance.gameData; } }
	protected static Player_Hero_Lobby Hero { get { return Player_Hero_Lobby.instance; } }
	protected static Game_Option Option { get { return Game_Option.instance; } }

	/// <summary>Starts the lobby, after saving the game as change leaves it.</summary>
	protected static void Start(Action<GameData> change = null)
	{
		if (change != null)
		{
			change(Data);
			DataManager.Instance.SaveData();
			Engine.Clear();
		}
		Lobby_Scene.Build();
	}

	/// <summary>Starts the program again.</summary>
	protected static void Restart()
	{
		Engine.Clear();
		Engine.QuitRequested = false;
		Lobby_Scene.Build();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Lobby_Scene.Run(line);
	}
}
