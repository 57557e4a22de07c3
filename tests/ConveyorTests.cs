/*
 * Plays each belt-machine scene with the product already chosen and flower picks 4, 8 and 6, and
 * checks how many machine rounds turn on the scene's next arrow or button and which build index it
 * then loads. Scene places the script under test on the object "scene" and runs one frame so its
 * Start has run; the seconds passed to Play.Belt and Host.Run are the waits between taps that each
 * test relies on.
 */
using UnityEngine;
using Xunit;

public class ConveyorTests
{
	static void Scene<T>(string selection) where T : MonoBehaviour
	{
		Play.Chosen(selection, 4, 8, 6);
		Host.Place<T>("scene");
		Host.Run(0.02f);
	}

	[Fact]
	public void WeakFruitDroppedInTheBasketTwiceUnlocksNext()
	{
		Scene<fruitDetectingScript>("bouquet");
		Host.Place<weakBasketScript>("basketFront");
		// Host.Place fills every empty Sprite[] field with sprites named flower1 to flower9, so
		// with picks 4, 8, 6 the name tells which pick a sprite took: apple22 must show flower8,
		// the second pick.
		Assert.Equal("flower8", Play.Sprite("apple22").sprite.name);
		Host.Run(0.02f);
		Play.Belt("scene", 1.6f, "scannerOnBtn", "scannerButton", 3.1f);
		Play.Drop("apple2", "basketFront");
		// One drop in the basket is not enough; the next button turns on only after a second drop
		// and 1.1 s more.
		Assert.False(Play.ButtonOn("nextBtn"));
		Play.Belt("scene", 3.7f, "scannerOnBtn", "scannerButton", 3.1f);
		Play.Drop("apple1", "basketFront");
		Host.Run(1.1f);
		Assert.True(Play.ButtonOn("nextBtn"));
		Play.NextScene("nextBtn", "scene", 8);
	}

	[Fact]
	public void TwoRoundsOfClippersUnlockTheArrow()
	{
		Scene<fruitLeavesCutting>("bouquet");
		Assert.Equal("flower6", Play.Sprite("apple3").sprite.name);
		// The trailing 1 is the value clipperButton receives, as the taps on the other two
		// clippers pass 2 and 3; all three make one round.
		Play.Belt("scene", 1.6f, "clipperOnBtn1", "clipperButton", 0.02f, 1);
		Play.Tap("clipperOnBtn2", "scene", "clipperButton", 2);
		Play.Tap("clipperOnBtn3", "scene", "clipperButton", 3);
		Host.Run(7.1f);
		Assert.False(Play.ButtonOn("fruitClippingArrow"));
		Play.Belt("scene", 3.7f, "clipperOnBtn1", "clipperButton", 0.02f, 1);
		Play.Tap("clipperOnBtn2", "scene", "clipperButton", 2);
		Play.Tap("clipperOnBtn3", "scene", "clipperButton", 3);
		Host.Run(7.5f);
		Assert.True(Play.ButtonOn("fruitClippingArrow"));
		Assert.DoesNotContain(Host.Printed, line => line.Contains("Exception"));
		Assert.Null(GameObject.Find("trainOnBtn").GetComponent<tk2dButton>());
		Play.NextScene("fruitClippingArrow", "scene", 15);
	}

	[Fact]
	public void TwoWashesUnlockTheArrow()
	{
		Scene<washingFruitsScript>("bouquet");
		// Each wash waits 13.1 s after the shower tap; the arrow turns on only after the second,
		// while the train button stays off.
		Play.Belt("scene", 1.6f, "showerOnBtn", "showerOnBtn", 13.1f);
		Assert.False(Play.ButtonOn("fruitWashingArrow"));
		Play.Belt("scene", 3.7f, "showerOnBtn", "showerOnBtn", 13.1f);
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
		Assert.False(Play.ButtonOn("trainOnBtn"));
		Play.NextScene("fruitWashingArrow", "scene", 6);
	}

	[Fact]
	public void ThreeDryingPassesUnlockTheArrow()
	{
		Scene<flowerDryinhScript>("bouquet");
		Assert.Equal("flower4", Play.Sprite("apple4").sprite.name);
		for (int i = 1; i <= 3; i++)
		{
			Assert.False(Play.ButtonOn("fruitWashingArrow"));
			Play.Belt("scene", 1.6f, "showerOnBtn", "showerOnBtn", 6.6f);
		}
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
		Play.NextScene("fruitWashingArrow", "scene", 7);
	}

	/// <summary>
	/// Shared by both fragrance tests: two rounds, each the right machine with value 1 and the left
	/// with value 2 and then 6.1 s, with the arrow off before each round and on after the second.
	/// </summary>
	static void Scent()
	{
		for (int i = 1; i <= 2; i++)
		{
			Assert.False(Play.ButtonOn("fruitWashingArrow"));
			Play.Belt("scene", 1.6f, "rightOnBtn", "fragranceMachine", 0.02f, 1);
			Play.Tap("leftOnBtn", "scene", "fragranceMachine", 2);
			Host.Run(6.1f);
		}
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
	}

	[Fact]
	public void TwoScentRoundsGoToFourForABouquet()
	{
		Scene<flowerFragranceScript>("bouquet");
		Scent();
		Play.NextScene("fruitWashingArrow", "scene", 4);
	}

	[Fact]
	public void ScentGoesToTwelveForAGarland()
	{
		// The same rounds lead to build index 12 instead of 4 when the choice is circleMala.
		Scene<flowerFragranceScript>("circleMala");
		Scent();
		Play.NextScene("fruitWashingArrow", "scene", 12);
	}

	[Fact]
	public void ThreeWrapsShowTheCoversAndUnlockTheArrow()
	{
		Scene<flowerPlasticScript>("bouquet");
		Assert.Equal("flower4", Play.Sprite("apple41").sprite.name);
		for (int i = 1; i <= 3; i++) Play.Belt("scene", 1.6f, "machineOnBtn", "machineOnBtn", 7.1f);
		// After three wrap rounds each shoper sprite sits at sorting order 12.
		for (int i = 1; i <= 3; i++) Assert.Equal(12, Play.Sprite("shoper" + i).sortingOrder);
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
		Play.NextScene("fruitWashingArrow", "scene", 14);
	}

	/// <summary>
	/// Three machine rounds, then the chosen product's three sprites must sit at sorting order 20
	/// and the other product's at 0, and the arrow must be on.
	/// </summary>
	static void ThreeMachineTurns(float machineWait, string[] shown, string[] hidden)
	{
		for (int i = 1; i <= 3; i++) Play.Belt("scene", 1.6f, "machineOnBtn", "machineOnBtn", machineWait);
		foreach (string name in shown) Assert.Equal(20, Play.Sprite(name).sortingOrder);
		foreach (string name in hidden) Assert.Equal(0, Play.Sprite(name).sortingOrder);
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
	}

	static readonly string[] bouquetTags = { "tag1", "tag2", "tag3" }, garlandTags = { "tag11", "tag22", "tag33" };

	[Fact]
	public void ThreeTagsShowTheBouquetTags()
	{
		Scene<taggingScript>("bouquet");
		ThreeMachineTurns(5.1f, bouquetTags, garlandTags);
		Play.NextScene("fruitWashingArrow", "scene", 13);
	}

	[Fact]
	public void ThreeTagsShowTheGarlandTags()
	{
		Scene<taggingScript>("mala");
		ThreeMachineTurns(5.1f, garlandTags, bouquetTags);
	}

	static readonly string[] bouquetStamps = { "stamp1", "stamp2", "stamp3" }, garlandStamps = { "stamp11", "stamp22", "stamp33" };

	[Fact]
	public void ThreeStampsShowTheBouquetStamps()
	{
		Scene<stampingScript>("bouquet");
		ThreeMachineTurns(3.6f, bouquetStamps, garlandStamps);
		Play.NextScene("fruitWashingArrow", "scene", 3);
	}

	[Fact]
	public void ThreeStampsShowTheGarlandStamps()
	{
		Scene<stampingScript>("mala");
		ThreeMachineTurns(3.6f, garlandStamps, bouquetStamps);
	}
}
