using UnityEngine;
using Xunit;

public class ChoiceTests
{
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
}
