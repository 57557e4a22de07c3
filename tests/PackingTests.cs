/*
 * Tests the packing scene and the delivery scene. Both start with the same three chosen flowers.
 * Each test counts items as they are dropped, checks which tk2dButton is enabled at each step and
 * waits with Host.Run for the moving parts. The delivery tests also check that each box opens once
 * and that each item counts once.
 */
using UnityEngine;
using Xunit;

public class PackingTests
{
	[Fact]
	public void ThreeItemsBoxedUnlockTheFlapsAndTheClosedBoxLeavesOnTheTruck()
	{
		Play.Chosen("bouquet", 4, 8, 6);
		Host.Place<boxLoadingScript>("scene");
		Host.Place<fillingBoxScript>("fillingBox");
		Host.Place<fillingBoxScript>("trali");
		Host.Run(0.02f);
		// This item shows the third chosen flower, flower6.
		Assert.Equal("flower6", Play.Sprite("apple31").sprite.name);
		for (int i = 1; i <= 3; i++)
		{
			// The flap stays locked until all three items are boxed.
			Assert.False(Play.ButtonOn("side1"));
			// Each turn runs the belt for 1.1 s, stops it, drops one item and waits 2.1 s.
			Play.Tap("onBtn", "scene", "trainOnBtn");
			Host.Run(1.1f);
			Play.Tap("offBtn", "scene", "trainOffBtn");
			Play.Drop("bouquet" + i, "fillingBox");
			Host.Run(2.1f);
		}
		Assert.True(Play.ButtonOn("side1"));
		// After the third item, the belt button is expected to turn off and the flap to unlock.
		Assert.False(Play.ButtonOn("onBtn"));
		Play.Tap("side1", "scene", "side1Close");
		Play.Tap("side2", "scene", "side2Close");
		Assert.Same(GameObject.Find("fillingBox").transform, GameObject.Find("bouquet3").transform.parent);
		Play.Drop("closedBox", "trali");
		// The next button stays off until the truck has had 5.1 s to leave with the box.
		Assert.False(Play.ButtonOn("nextBtn"));
		Host.Run(5.1f);
		Assert.Same(GameObject.Find("driver").transform, GameObject.Find("fillingBox").transform.parent);
		Assert.True(Play.ButtonOn("nextBtn"));
		Play.NextScene("nextBtn", "scene", 5);
	}

	static void Delivery()
	{
		Play.Chosen("bouquet", 4, 8, 6);
		Host.Place<deliveryScript>("scene");
		Host.Place<deliveryShopScript>("shop");
		Host.Run(0.02f);
	}

	[Fact]
	public void SixItemsInTheShopUnlockHomeWhileTheCarsDriveToAndFro()
	{
		Delivery();
		Assert.Equal("flower8", Play.Sprite("apple102").sprite.name);
		// The value passed with the tap picks the box to open.
		Play.Tap("box1", "scene", "boxOpenBtn", 1);
		Play.Tap("box2", "scene", "boxOpenBtn", 2);
		foreach (string item in new[] { "bouquet1", "bouquet2", "bouquet3", "bouquet11", "bouquet22" }) Play.Drop(item, "shop");
		// Five items give a count of 5, which is still short of the six that unlock home.
		Assert.Equal(5, GameManager.Instance.flowerCount);
		Assert.False(Play.ButtonOn("homeBtn"));
		Play.Drop("bouquet33", "shop");
		Assert.True(Play.ButtonOn("homeBtn"));
		Host.Run(5f);
		// The car's position is checked at 5 s, then at 11.5 s, then once more 2 s later, when it
		// has turned back to the right.
		Assert.Equal(8.34f, GameObject.Find("car1").transform.localPosition.x, 3);
		Host.Run(6.5f);
		Assert.Equal(-7.21f, GameObject.Find("car1").transform.localPosition.x, 3);
		Assert.True(Play.Sprite("car11").enabled);
		Host.Run(2f);
		Assert.True(GameObject.Find("car1").transform.localPosition.x > -7.21f);
		Play.NextScene("homeBtn", "scene", 0);
	}

	[Fact]
	public void TheShopCountsEachItemOnceAndABoxOpensOnce()
	{
		Delivery();
		Play.Tap("box1", "scene", "boxOpenBtn", 1);
		// A second tap on the same box is not handled.
		Assert.False(Host.Press("box1", "scene", "boxOpenBtn", 1));
		// An item from the unopened second box can't be dropped.
		Assert.False(Host.Drop("bouquet11", "shop"));
		Play.Drop("bouquet1", "shop");
		Assert.False(Host.Drop("bouquet1", "shop"));
		// A counted item can't be dropped again or touch the shop again, so the count stays at 1.
		Assert.False(Host.Contact("bouquet1", "shop"));
		Assert.Equal(1, GameManager.Instance.flowerCount);
	}
}
