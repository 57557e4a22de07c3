using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in's scene and GameManager are one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Sets up and plays scenes through the stand-in's host, as the game joins its scripts.</summary>
static class Play
{
	/// <summary>An empty scene and a fresh GameManager, as when the game starts.</summary>
	public static void NewGame()
	{
		Host.EmptyScene();
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		LoadingScene.SceneNumber = -1;
	}

	/// <summary>A new game whose product and three flowers were chosen, as the two choice scenes leave GameManager.</summary>
	public static void Chosen(string selection, params int[] flowers)
	{
		NewGame();
		GameManager.Instance.selection = selection;
		GameManager.Instance.flowerSelection = flowers;
	}

	public static SpriteRenderer Sprite(string name) { return GameObject.Find(name).GetComponent<SpriteRenderer>(); }

	public static bool ButtonOn(string name)
	{
		tk2dButton button = GameObject.Find(name).GetComponent<tk2dButton>();
		return button != null && button.enabled;
	}

	/// <summary>A tap that must reach its handler.</summary>
	public static void Tap(string button, string target, string message, object value = null)
	{
		Assert.True(Host.Press(button, target, message, value), button + " is locked");
	}

	/// <summary>Runs a conveyor scene's belt, waits for it to arrive, and stops it.</summary>
	public static void RunAndStop(string scene, float runWait)
	{
		Tap("trainOnBtn", scene, "playButton");
		Host.Run(runWait);
		Tap("trainCloseBtn", scene, "offButton");
	}

	/// <summary>One turn of a conveyor scene: run the belt, stop it, then press the scene's machine.</summary>
	public static void Belt(string scene, float runWait, string machineButton, string message, float machineWait, object value = null)
	{
		RunAndStop(scene, runWait);
		Tap(machineButton, scene, message, value);
		Host.Run(machineWait);
	}

	public static void Drop(string dragged, string target)
	{
		Assert.True(Host.Drop(dragged, target), dragged + " can't be dragged");
	}

	/// <summary>The scene's next-scene button: after 0.3 s "LoadingScene" is loaded with SceneNumber set.</summary>
	public static void NextScene(string button, string target, int number)
	{
		Tap(button, target, "showNextScene");
		Host.Run(0.4f);
		Assert.Equal("LoadingScene", Host.LoadedLevel);
		Assert.Equal(number, LoadingScene.SceneNumber);
	}
}
