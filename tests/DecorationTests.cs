/*
 * Plays the decoration scenes: two rounds of dropping flowers on a bouquet or garland, each pinned
 * by its machine, and the circle-garland shape machine whose camera pans to each end. Each test
 * sets the choice and picks 4, 8, 6, places the scene script and the target's collider script,
 * then checks GameManager's counters, the pin sprite, the arrow and the loaded build index.
 */
using UnityEngine;
using Xunit;

public class DecorationTests
{
	/// <summary>Each flower in turn: run the belt, stop it, drop the flower that stop made draggable,
	/// and wait until the belt can run again.</summary>
	static void Flowers(int count, string target, float dropWait)
	{
		for (int i = 1; i <= count; i++)
		{
			Play.RunAndStop("scene", 1.6f);
			Play.Drop("apple" + i, target);
			Host.Run(dropWait);
		}
	}

	/// <summary>Two rounds of the flowers dropped on the hanging item, each pinned by its machine.</summary>
	static void TwoPinnedItems(int flowers, string item)
	{
		for (int round = 1; round <= 2; round++)
		{
			Assert.False(Play.ButtonOn("fruitWashingArrow"));
			// Drops follow each other with no extra wait; the 4.1 s before the machine tap and
			// 11.5 s after it are the waits each round relies on.
			Flowers(flowers, item, 0);
			Host.Run(4.1f);
			Play.Tap("machineOnBtn", item, "machineOnBtn");
			Host.Run(11.5f);
		}
		Assert.Equal(2, GameManager.Instance.bouquetCount);
		Assert.True(Play.Sprite("pin4").enabled);
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
		Play.NextScene("fruitWashingArrow", "scene", 10);
	}

	[Fact]
	public void TwoPinnedBouquetsUnlockTheArrowToTen()
	{
		Play.Chosen("bouquet", 4, 8, 6);
		Host.Place<bouquetDecorationScript>("scene");
		Host.Place<bouquetCollider>("bouquet");
		Host.Run(0.02f);
		Assert.Equal("flower4", Play.Sprite("apple4").sprite.name);
		TwoPinnedItems(4, "bouquet");
	}

	[Fact]
	public void TwoPinnedGarlandsUnlockTheArrowToTen()
	{
		Play.Chosen("mala", 4, 8, 6);
		Host.Place<malaDecorationScript>("scene");
		Host.Place<malaCollider>("mala");
		Host.Run(0.02f);
		Assert.Equal("flower6", Play.Sprite("apple6").sprite.name);
		TwoPinnedItems(6, "mala");
	}

	[Fact]
	public void ThreeFruitInTheShapeMachineFinishTheGarlandAndTheCameraPansToEachEnd()
	{
		Play.Chosen("circleMala", 4, 8, 6);
		Host.Place<shapesMakingScript>("scene");
		Host.Place<shapesMachineCollider>("upperLayer");
		Host.Run(9.1f);
		Play.Tap("machineOnBtn", "scene", "machineBtn");
		Flowers(3, "upperLayer", 1.1f);
		// Three drops leave itemsCount at 0 until 6.1 s more have run; by then circleMala2 sits at
		// local x 8.98, to three decimals.
		Assert.Equal(0, GameManager.Instance.itemsCount);
		Host.Run(6.1f);
		Assert.Equal(8.98f, GameObject.Find("circleMala2").transform.localPosition.x, 3);
		Assert.True(Play.ButtonOn("fruitWashingArrow"));

		// moveNext pans the camera object to x 8.79 within 3 s and turns the forward button off;
		// moveBack brings it back to 0 and turns forward on again.
		Play.Tap("farwordBtn", "scene", "moveNext");
		Host.Run(3f);
		Assert.Equal(8.79f, GameObject.Find("tk2dCamera").transform.position.x, 3);
		Assert.False(Play.ButtonOn("farwordBtn"));
		Play.Tap("backBtn", "scene", "moveBack");
		Host.Run(3f);
		Assert.Equal(0f, GameObject.Find("tk2dCamera").transform.position.x, 3);
		Assert.False(Play.ButtonOn("backBtn"));
		Assert.True(Play.ButtonOn("farwordBtn"));
		Play.NextScene("fruitWashingArrow", "scene", 9);
	}
}
