using System;
using System.IO;
using PelbeLor.Library.Unity;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game from its loading scene, as the example host does, and reaches its objects.
/// </summary>
public static class GameRun
{
	public static string Start(string saveDir = null)
	{
		saveDir = saveDir ?? Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
		Application.persistentDataPath = saveDir;
		Application.isQuit = false;
		Scenes.Register();
		Application.LoadLevelAsync(Scenes.kLoadingScene);
		Frames(3);
		return saveDir;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; ++i) Host.RunFrame(1.0f / 30.0f);
	}

	public static T Find<T>(string path)
	{
		int split = path.IndexOf('/');
		return GameObject.Find(path.Substring(0, split)).transform.FindChild(path.Substring(split + 1)).GetComponent<T>();
	}

	public static UserManager User { get { return TMonoSingleton<UserManager>.Instance; } }

	public static Dungeon Dungeon { get { return GameObject.Find("Dungeon").GetComponent<Dungeon>(); } }

	public static string Label(string path) { return Find<UILabel>("UIManager/" + path).text; }

	public static bool Shown(string path) { return Find<Transform>("UIManager/" + path).gameObject.activeSelf; }

	/// <summary>
	/// Opens every stage below the given one by clearing it as a kill would.
	/// </summary>
	public static void OpenStages(int stage)
	{
		for (int s = User.Stage; s < stage; ++s)
		{
			while (!User.IsDungeonClear(s)) User.AddDungeonClearCount(s);
		}
	}

	/// <summary>
	/// Taps the monster until it dies, a few thousand taps at most; the next comes with the following frame.
	/// </summary>
	public static void Kill()
	{
		for (int taps = 0; !Label("UIMonsterStatus/LbHp").StartsWith("0 "); ++taps)
		{
			Assert.True(taps < 5000, "the monster outlived 5000 taps");
			Dungeon.OnClickMonster();
		}
	}
}
