/*
 * Checks the main menu and the exit dialog by reading Host.Printed (banner, OpenURL and Quit
 * lines) and the enabled state of the menu buttons. Scene changes are checked through
 * Host.LoadedLevel and LoadingScene.SceneNumber.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuShowsBannerOpensStorePagesAndPlaysOn()
	{
		Play.NewGame();
		Host.Place<mainPage>("mainPage");
		Host.Run(0.02f);
		// After 0.02 s the menu should have asked for a top banner.
		Assert.Contains("ShowAddBanner TopCenter (no ad)", Host.Printed);
		Play.Tap("rateUs", "mainPage", "rateUs");
		Play.Tap("moreFun", "mainPage", "moreFun");
		// The rate and more-fun taps each print one https link.
		Assert.Equal(2, Host.Printed.Count(line => line.StartsWith("OpenURL https://")));
		Play.NextScene("play", "mainPage", 2);
	}

	static void OpenExitDialog()
	{
		Play.NewGame();
		Host.Place<exit_script>("exitHandler");
		// The dialog is hidden first, so its being active afterwards shows that Escape opened it.
		GameObject.Find("exit").SetActive(false);
		Host.Run(0.02f);
		Host.Key(KeyCode.Escape);
	}

	static bool MenuButtonsOn()
	{
		return new[] { "play", "rateus", "more" }.All(name => GameObject.Find(name).GetComponent<Button>().enabled);
	}

	[Fact]
	public void EscapeOpensTheExitDialogAndCloseReopensTheMenu()
	{
		OpenExitDialog();
		Assert.True(GameObject.Find("exit").activeSelf);
		Assert.False(GameObject.Find("play").GetComponent<Button>().enabled);
		Assert.False(GameObject.Find("rateus").GetComponent<Button>().enabled);
		Assert.False(GameObject.Find("more").GetComponent<Button>().enabled);
		// Value 3 closes the dialog and turns the three menu buttons back on.
		GameObject.Find("exitHandler").SendMessage("exit_btns", 3);
		Assert.False(GameObject.Find("exit").activeSelf);
		Assert.True(MenuButtonsOn());
	}

	[Fact]
	public void ExitButtonsOpenPagesQuitOrDoNothing()
	{
		OpenExitDialog();
		GameObject handler = GameObject.Find("exitHandler");
		handler.SendMessage("exit_btns", 1);
		// Values 1 and 4 each open a page.
		handler.SendMessage("exit_btns", 4);
		Assert.Equal(2, Host.Printed.Count(line => line.StartsWith("OpenURL https://")));
		handler.SendMessage("exit_btns", 2);
		// Value 2 quits, and that quit is the last printed line.
		Assert.Equal("Quit", Host.Printed.Last());
		int lines = Host.Printed.Count;
		// Value 5 prints nothing and leaves the dialog open with the buttons off.
		handler.SendMessage("exit_btns", 5);
		Assert.Equal(lines, Host.Printed.Count);
		Assert.True(GameObject.Find("exit").activeSelf);
		Assert.False(MenuButtonsOn());
	}

	[Fact]
	public void MusicObjectSurvivesALoadAndTheRestGo()
	{
		Play.NewGame();
		Host.Place<BgSoundScript>("bgSound");
		Host.Place<mainPage>("mainPage");
		GameObject music = GameObject.Find("bgSound"), menu = GameObject.Find("mainPage");
		Host.Run(0.02f);
		Play.NextScene("play", "mainPage", 2);
		Assert.Same(music, GameObject.Find("bgSound"));
		// The menu object found after the load must not be the old one, while the music object
		// above must be.
		Assert.NotSame(menu, GameObject.Find("mainPage"));
	}

	[Fact]
	public void LoadingSceneLoadsTheLevelNumberedSceneNumber()
	{
		Play.NewGame();
		Host.Place<mainPage>("mainPage");
		Host.Run(0.02f);
		Play.NextScene("play", "mainPage", 2);
		Host.Place<LoadingScene>("loading");
		Host.Run(0.02f);
		// The loading scene loads the level whose name is SceneNumber written as text, here "2".
		Assert.Equal("2", Host.LoadedLevel);
	}
}
