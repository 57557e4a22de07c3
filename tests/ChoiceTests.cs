using UnityEngine;
using Xunit;

public class ChoiceTests
{
	[Fact]
	public void ChoosingAProductSetsSelectionRemovesTheButtonsAndLoadsSixteen()
	{
		Play.NewGame();
		Host.Place<selectionScene>("selection");
		Host.Run(0.02f);
		Play.Tap("phool2", "selection", "frame", 2);
		Assert.Equal("mala", GameManager.Instance.selection);
		// Choosing removes every product button's tk2dButton, so Host.Press on any of them returns
		// false from then on.
		for (int i = 1; i <= 3; i++) Assert.Null(GameObject.Find("phool" + i).GetComponent<tk2dButton>());
		Host.Run(0.4f);
		Assert.Equal("LoadingScene", Host.LoadedLevel);
		Assert.Equal(16, LoadingScene.SceneNumber);
	}

	[Fact]
	public void AProductNumberOutsideOneToThreeKeepsTheSelection()
	{
		Play.NewGame();
		Host.Place<selectionScene>("selection");
		Host.Run(0.02f);
		Play.Tap("phool3", "selection", "frame", 4);
		Assert.Equal("bouquet", GameManager.Instance.selection);
		Assert.True(Play.ButtonOn("phool1"));
	}

	[Fact]
	public void ThreeFlowerPicksAreStoredInOrderAndLoadSceneOne()
	{
		Play.NewGame();
		Host.Place<flowerSelectionScene>("flowerSelection");
		Host.Run(0.02f);
		Play.Tap("7", "flowerSelection", "frame", 7);
		Play.Tap("2", "flowerSelection", "frame", 2);
		Assert.False(Play.ButtonOn("7"));
		Play.Tap("5", "flowerSelection", "frame", 5);
		Assert.Null(GameObject.Find("9").GetComponent<tk2dButton>());
		Host.Run(1.1f);
		Assert.Equal(new[] { 7, 2, 5 }, GameManager.Instance.flowerSelection);
		Assert.Equal("LoadingScene", Host.LoadedLevel);
		Assert.Equal(1, LoadingScene.SceneNumber);
	}

	[Fact]
	public void AFourthFlowerPressFindsNoButton()
	{
		Play.NewGame();
		Host.Place<flowerSelectionScene>("flowerSelection");
		Host.Run(0.02f);
		Play.Tap("1", "flowerSelection", "frame", 1);
		Play.Tap("2", "flowerSelection", "frame", 2);
		// Button 1 is already picked, so this tap does nothing; after the third pick no button
		// takes a tap and the picks stay 1, 2, 3.
		Assert.False(Host.Press("1", "flowerSelection", "frame", 1));
		Play.Tap("3", "flowerSelection", "frame", 3);
		Assert.False(Host.Press("4", "flowerSelection", "frame", 4));
		Assert.Equal(new[] { 1, 2, 3 }, GameManager.Instance.flowerSelection);
	}
}
