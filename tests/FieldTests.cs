/*
 * Exercises the field stages through Host and Play: dragging and dropping, leaf sweeping, the tool
 * sequence and flower cutting. Each test starts from Play.NewGame or Play.Chosen, which reset the
 * shared scene and GameManager. Time only moves when Host.Run is called, so every wait between
 * steps is part of what is tested. Field builds the scene after the choices. Sweep, Tool and Sow
 * then drive it in the order its stages unlock.
 */
using UnityEngine;
using Xunit;

public class FieldTests
{
	[Fact]
	public void DraggedObjectFollowsThePointerAndGoesBackOnRelease()
	{
		Play.NewGame();
		GameObject cleaner = GameObject.Find("cleaner");
		cleaner.transform.position = new Vector3(1, 2, 0);
		cleaner.AddComponent<Drag>();
		// The particles and the sound are started here so that the asserts after release can show
		// that release stops them.
		GameObject.Find("particles").GetComponent<ParticleSystem>().Play();
		GameObject.Find("cleaning.2 (1)").GetComponent<AudioSource>().Play();
		// The pointer starts 0.5 to the right of the object at (1, 2), so the drag keeps that
		// offset.
		Input.mousePosition = new Vector3(1.5f, 2, 0);
		cleaner.SendMessage("OnMouseDown");
		Input.mousePosition = new Vector3(4.5f, 5, 0);
		// Moving the pointer to (4.5, 5) should put the object at (4.5 - 0.5, 5 - 0) = (4, 5).
		cleaner.SendMessage("OnMouseDrag");
		Assert.Equal(4f, cleaner.transform.position.x, 4);
		Assert.Equal(5f, cleaner.transform.position.y, 4);
		cleaner.SendMessage("OnMouseUp");
		// On release the object returns to its starting x of 1.
		Assert.Equal(1f, cleaner.transform.position.x, 4);
		Assert.False(GameObject.Find("particles").GetComponent<ParticleSystem>().isPlaying);
		Assert.False(GameObject.Find("cleaning.2 (1)").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ADropStaysOnlyWhereTheTargetTookItsDrag()
	{
		Play.NewGame();
		Host.Place<basketLoadingScript>("tractor");
		GameObject.Find("tractor").transform.position = new Vector3(5, 0, 0);
		GameObject.Find("loadedBasket1").AddComponent<Drag>();
		// A drop on the ground is expected to send the basket back to x 0.
		Play.Drop("loadedBasket1", "ground");
		Assert.Equal(0f, GameObject.Find("loadedBasket1").transform.position.x);
		Play.Drop("loadedBasket1", "tractor");
		// A drop on the tractor, moved to x 5, leaves the basket there.
		Assert.Equal(5f, GameObject.Find("loadedBasket1").transform.position.x);
		// Once the basket sits on the tractor, it can no longer be dropped.
		Assert.False(Host.Drop("loadedBasket1", "ground"));
	}

	/// <summary>The field scene after the choices: cleaningScript, and cleanerCollider on 41 leaves
	/// and the four wrappers.</summary>
	static void Field()
	{
		// The three flower numbers become the sprite names flower4, flower8 and flower6 checked in
		// the tests.
		Play.Chosen("bouquet", 4, 8, 6);
		Host.Place<cleaningScript>("cleaningScene");
		for (int i = 1; i <= 41; i++)
		{
			// Each leaf is tagged before its cleanerCollider is placed.
			GameObject.Find("leaf" + i).tag = "leave_tag";
			Host.Place<cleanerCollider>("leaf" + i);
		}
		foreach (string wrapper in new[] { "wraper", "wraper22", "wraper33", "wraper1" }) Host.Place<cleanerCollider>(wrapper);
		// 1.1 s passes before any sweeping starts.
		Host.Run(1.1f);
	}

	static void Sweep(int first, int last)
	{
		// Every leaf in the range must accept contact with the cleaner, and 2.6 s passes after the
		// last one.
		for (int i = first; i <= last; i++) Assert.True(Host.Contact("cleaner", "leaf" + i));
		Host.Run(2.6f);
	}

	[Fact]
	public void TheLeafStageEndsAtTheFortyFirstLeafOnly()
	{
		Field();
		Sweep(1, 40);
		// A leaf that has already been swept can't be contacted a second time.
		Assert.False(Host.Contact("cleaner", "leaf40"));
		// The first seed packet stays blank until the 41st leaf is swept.
		Assert.Null(Play.Sprite("seedPacket").sprite);
		Sweep(41, 41);
		// The second packet shows the second chosen flower.
		Assert.Equal("flower8", Play.Sprite("seedPacket2").sprite.name);
		Assert.Equal(4.18f, GameObject.Find("diggingMachine").transform.localPosition.x, 3);
	}

	/// <summary>Taps a tool button; its handler is on the leaf that ended the leaf stage.</summary>
	static void Tool(string button, string message, int times, float wait)
	{
		// Each tap is followed by its own wait, so a button's cooldown applies between presses.
		for (int i = 0; i < times; i++)
		{
			Play.Tap(button, "leaf41", message);
			Host.Run(wait);
		}
	}

	static void Sow(string wrapper, string packet)
	{
		// The seeder is dropped on a wrapper, and after 2.6 s one addSeeds tap on that wrapper's
		// packet sows it.
		Play.Drop("sezer", wrapper);
		Host.Run(2.6f);
		Tool(packet, "addSeeds", 1, 4.1f);
	}

	[Fact]
	public void FieldWorkUnlocksEachStageInTurnUntilTheHarvestToolsComeIn()
	{
		Field();
		Assert.Equal("flower4", Play.Sprite("f11").sprite.name);
		Assert.Equal("flower8", Play.Sprite("f12").sprite.name);
		Assert.Equal("flower6", Play.Sprite("f33").sprite.name);
		Sweep(1, 41);
		// Digging takes three taps, with 7 s after each one.
		Tool("diggingMachine", "startDigging", 3, 7f);
		Sow("wraper", "seedPacket");
		Sow("wraper22", "seedPacket2");
		Sow("wraper33", "seedPacket3");
		// After three sowings the first packet's button is expected to show the fertilizer bag
		// sprite, the very same object.
		Assert.Same(Play.Sprite("fertilizerbag1").sprite, Play.Sprite("seedPacket").sprite);
		Play.Drop("sezer", "wraper1");
		Host.Run(2.6f);
		// The fourth wrapper takes three taps of the now fertilizer-showing button.
		Tool("seedPacket", "addSeeds", 3, 4.1f);
		Tool("mudClosingMachine", "closeDigging", 3, 5.6f);
		Assert.Equal(3.89f, GameObject.Find("waterTank").transform.localPosition.x, 3);
		// Three waterings are needed. Only after the last one, followed by a 48.6 s wait, does the
		// spray move in.
		Tool("waterTank", "waterTank", 2, 5.6f);
		Tool("waterTank", "waterTank", 1, 48.6f);
		Assert.Equal(-4.07f, GameObject.Find("insectSpray").transform.localPosition.x, 3);
		Tool("insectSpray", "insectSpray", 3, 4.1f);
		Assert.Equal(-2.58f, GameObject.Find("flowerBasket").transform.localPosition.x, 3);
		// After three sprays, both harvest tools are expected at their new positions.
		Assert.Equal(-3.6f, GameObject.Find("cuttingFlowerSezer").transform.localPosition.x, 3);
	}

	[Fact]
	public void NineCutFlowersInTheBasketUnlockTheArrowToSeventeen()
	{
		Play.Chosen("bouquet", 4, 8, 6);
		Host.Place<cleaningScript>("cleaningScene");
		// The cutter needs a Drag so that Play.Drop can move it onto each flower.
		Host.Place<cuttingFlowerScript>("cuttingFlowerSezer").gameObject.AddComponent<Drag>();
		Host.Place<cuttingFlowerScript>("flowerBasket");
		Host.Run(0.6f);
		// Each drop on a flower is followed by 3.1 s.
		foreach (string flower in new[] { "f11", "f21", "f31", "f12", "f22", "f32", "f13", "f23", "f33" })
		{
			Play.Drop("cuttingFlowerSezer", flower);
			Host.Run(3.1f);
		}
		// All nine cuts are counted, and the cutter loses its Drag so that it can't be used again.
		Assert.Equal(9, GameManager.Instance.sezerCount);
		Assert.Null(GameObject.Find("cuttingFlowerSezer").GetComponent<Drag>());
		Assert.Null(GameObject.Find("f13").GetComponent<Drag>());
		// The third flower of each row is expected to reach the basket without being dropped.
		foreach (string flower in new[] { "f13", "f23", "f33" }) Assert.True(Host.Contact(flower, "flowerBasket"));
		// The other six are dropped by hand, so the count becomes 3 + 6 = 9.
		foreach (string flower in new[] { "f11", "f21", "f31", "f12", "f22", "f32" }) Play.Drop(flower, "flowerBasket");
		Assert.Equal(9, GameManager.Instance.cuttedFlowerCount);
		Assert.True(Play.ButtonOn("fruitWashingArrow"));
		Play.NextScene("fruitWashingArrow", "cleaningScene", 17);
	}
}
