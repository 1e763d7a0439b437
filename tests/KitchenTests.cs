/*
 * Exercises the Play level's kitchen through the Kitchen fixture. Clicks on the tray spawn doughs,
 * and Host.Mouse drags carry a dough onto an oven or into the bin. The Animator stage values set
 * through AnimationSetValue mark how far a dough or an oven has got.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tray, the ovens and the bin of the "Play" level.</summary>
public class KitchenTests : GameTest {
	Kitchen kitchen;

	/// <summary>
	/// The base constructor runs first, so each test builds a fresh Kitchen on a freshly reset
	/// engine.
	/// </summary>
	public KitchenTests() { kitchen = new Kitchen(); }

	/// <summary>
	/// The mouse stays down after the move, so releasing, and with it the drop, is left to the
	/// caller.
	/// </summary>
	static void DragTo(GameObject thing, Vector3 to) {
		Host.Mouse(thing.transform.position, true);
		Host.Frame();
		Host.Mouse(to, true);
		Host.Frame(2);
	}

	GameObject Spawn() {
		Host.Click(kitchen.tray.gameObject);
		// Relies on Doughs() listing the newest dough last.
		return kitchen.Doughs().Last();
	}

	[Fact]
	public void TrayClicksSpawnDoughAtTheFreeSlotUpToTwo() {
		// The third click finds no free slot. Only two doughs, at poCake1 and poCake2, and two pop
		// sounds are expected.
		for (int i = 0; i < 3; i++)
			Host.Click(kitchen.tray.gameObject);
		Assert.Equal(new[] { kitchen.tray.poCake1.position, kitchen.tray.poCake2.position }, kitchen.Doughs().Select(d => d.transform.position));
		Assert.Equal(2, Host.Sounds.Count(s => s.name == "pop"));
		Assert.True(kitchen.hints.hintKem.activeSelf);
	}

	[Fact]
	public void NewDoughTakesTheSlotFartherFromTheOneInPlay() {
		GameObject first = Spawn();
		Spawn();
		// Stage 3 marks the first dough as in play, so the third spawn must go to poCake1 while
		// all three doughs exist.
		first.GetComponent<AnimationSetValue>().setStageValue(3);
		Assert.Equal(kitchen.tray.poCake1.position, Spawn().transform.position);
		Assert.Equal(3, kitchen.Doughs().Length);
	}

	[Fact]
	public void DoughDraggedOntoAnOvenIsBakedAndGivenBack() {
		GameObject dough = Spawn();
		dough.GetComponent<AnimationSetValue>().setStageValue(2);
		Bep oven = kitchen.oven1;

		// While the dough hovers over the idle oven, the oven goes to stage 1. On release it takes
		// the dough: the oven is at 2, the dough at 3, and the dough is hidden and unparented.
		DragTo(dough, oven.transform.position);
		Assert.Equal(1, Stage(oven));
		Host.Mouse(oven.transform.position, false);
		Host.Frame();
		Assert.Same(dough, oven.banhTrongBep);
		Assert.Equal(2, Stage(oven));
		Assert.Equal(3, Stage(dough.transform));
		Assert.False(dough.activeSelf);
		Assert.Null(dough.transform.parent);

		// An oven at stage 3 hands the dough back on click: active again, at z -2, with an empty
		// TargetTag, and the oven back at 0.
		oven.GetComponent<AnimationSetValue>().setStageValue(3);
		Host.Click(oven.gameObject);
		Assert.True(dough.activeSelf);
		Assert.Equal(-2f, dough.transform.position.z);
		Assert.Equal(3, Stage(dough.transform));
		Assert.Equal("", dough.GetComponent<Drag>().TargetTag);
		Assert.Equal(0, Stage(oven));
		Assert.True(kitchen.hints.hintGuest.activeSelf);
	}

	[Theory]
	[InlineData(0, 0, false, false)]
	[InlineData(2, 2, false, false)]
	[InlineData(2, 0, true, false)]
	[InlineData(2, 0, false, true)]
	public void DoughSlidesHomeUnlessAnIdleEmptyOvenTakesItAtStageTwo(int stage, int ovenStage, bool ovenHolds, bool leaves) {
		GameObject dough = Spawn();
		Vector3 home = dough.transform.position;
		dough.GetComponent<AnimationSetValue>().setStageValue(stage);
		Bep oven = kitchen.oven1;
		oven.GetComponent<AnimationSetValue>().setStageValue(ovenStage);
		GameObject held = ovenHolds ? new GameObject("Cake") : null;
		oven.banhTrongBep = held;

		DragTo(dough, oven.transform.position);
		if (leaves) {
			Assert.Equal(1, Stage(oven));
			Host.Mouse(Vector3.zero, true);
			Host.Frame(2);
		}
		Host.Mouse(Vector3.zero, false);
		// Eight frames give the dough time to slide home.
		Host.Frame(8);
		Assert.Equal(home, dough.transform.position);
		Assert.True(dough.activeSelf);
		Assert.Equal(ovenStage, Stage(oven));
		Assert.Same(held, oven.banhTrongBep);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void BinTakesACakeThatEntersItOrDoughDroppedInIt(bool cake) {
		GameObject dough = Spawn();
		if (cake)
			dough.GetComponent<Drag>().TargetTag = string.Empty;
		DragTo(dough, kitchen.bin.transform.position);
		// Unity's == reports a destroyed object as null. These two asserts therefore check that
		// the bin destroys the dough only after release.
		Assert.True(dough != null);
		Host.Mouse(kitchen.bin.transform.position, false);
		Host.Frame(2);
		Assert.True(dough == null);
		Assert.Equal("trash", Host.Sounds.Last().name);
	}
}
