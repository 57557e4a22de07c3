/*
 * Plays the tractor scene from loading to the end of the drive. It loads three baskets, drives
 * forward in two legs and reverses, reading the background's x position to see how far the tractor
 * has travelled. The enabled buttons are checked after each step.
 */
using UnityEngine;
using Xunit;

public class TractorTests
{
	static float BgX() { return GameObject.Find("bg").transform.localPosition.x; }

	[Fact]
	public void ThreeBasketsUnlockTheDriveAndTheEndOfTheDriveUnlocksNext()
	{
		Play.NewGame();
		Host.Place<collectingGarbageScript>("tractorScene");
		Host.Place<basketLoadingScript>("tractor");
		Host.Run(0.02f);
		// Driving is locked before any basket is loaded.
		Assert.False(Host.Press("tractorFarwordBtn", "tractorScene", "farwordMovement"));
		Play.Tap("frontTrail", "tractorScene", "openBtn");
		Host.Run(1.3f);
		for (int i = 1; i <= 3; i++) Play.Drop("loadedBasket" + i, "tractor");
		Assert.Equal(3, GameManager.Instance.loadedCount);
		// Right after the third basket the drive button is still off. It is only pressed after the
		// 2.1 s wait that follows.
		Assert.False(Play.ButtonOn("tractorFarwordBtn"));
		Host.Run(2.1f);
		Assert.Same(GameObject.Find("tractor").transform, GameObject.Find("loadedBasket3").transform.parent);

		Play.Tap("tractorFarwordBtn", "tractorScene", "farwordMovement");
		Host.Run(6f);
		GameObject.Find("tractorScene").SendMessage("stopMovement");
		float stopped = BgX();
		// About 6 s of driving moves the background to roughly -18, and stopMovement holds it
		// there.
		Assert.InRange(stopped, -18.1f, -17.9f);
		Host.Run(1f);
		Assert.Equal(stopped, BgX());
		Assert.False(Play.ButtonOn("nextBtn"));

		Play.Tap("tractorFarwordBtn", "tractorScene", "farwordMovement");
		Host.Run(6.1f);
		// At 6.1 s the drive has not ended. By 6.3 s the background reaches -36.7 and the next
		// button unlocks.
		Assert.False(Play.ButtonOn("nextBtn"));
		Host.Run(0.2f);
		Assert.Equal(-36.7f, BgX(), 3);
		Assert.True(Play.ButtonOn("nextBtn"));
		Assert.False(Play.ButtonOn("tractorFarwordBtn"));

		Play.Tap("tractorReverseBtn", "tractorScene", "reverseMovement");
		Host.Run(9.6f);
		// Reversing for 9.6 s brings the background to -8.15 and unlocks forward driving again.
		Assert.Equal(-8.15f, BgX(), 3);
		Assert.False(Play.ButtonOn("tractorReverseBtn"));
		Assert.True(Play.ButtonOn("tractorFarwordBtn"));
		Play.NextScene("nextBtn", "tractorScene", 11);
	}
}
