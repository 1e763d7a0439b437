using System.Linq;
using UnityEngine;
using Xunit;

public class KitchenTests : GameTest {
	Kitchen kitchen;

	public KitchenTests() { kitchen = new Kitchen(); }

	static void DragTo(GameObject thing, Vector3 to, int frames = 2) {
		Host.Mouse(thing.transform.position, true);
		Host.Frame();
		Host.Mouse(to, true);
		Host.Frame(frames);
	}

	[Fact]
	public void DoughDraggedOntoAnOvenIsBakedAndGivenBack() {
		Host.Click(kitchen.tray.gameObject);
		GameObject dough = kitchen.Doughs().Single();
		dough.GetComponent<AnimationSetValue>().setStageValue(2);
		Bep oven = kitchen.oven1;

		DragTo(dough, oven.transform.position);
		Assert.Equal(1, Stage(oven));
		Host.Mouse(oven.transform.position, false);
		Host.Frame();
		Assert.Same(dough, oven.banhTrongBep);
		Assert.Equal(2, Stage(oven));
		Assert.Equal(3, Stage(dough.transform));
		Assert.False(dough.activeSelf);
		Assert.Null(dough.transform.parent);

		oven.GetComponent<AnimationSetValue>().setStageValue(3);
		Host.Click(oven.gameObject);
		Assert.True(dough.activeSelf);
		Assert.Equal(-2f, dough.transform.position.z);
		Assert.Equal(3, Stage(dough.transform));
		Assert.Equal("", dough.GetComponent<Drag>().TargetTag);
		Assert.Equal(0, Stage(oven));
		Assert.True(kitchen.hints.hintGuest.activeSelf);
	}
}
