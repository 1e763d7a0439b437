/*
 * Checks Drag2, which moves a separate thing while its handle is dragged, and SwipeScript, through
 * a subclass that records each swipe. Handle sets up the handle at the origin and the thing at x
 * 6, and leaves the mouse pressed on the handle after one frame.
 */
using UnityEngine;
using Xunit;

/// <summary>Dragging a proxy, and swipes.</summary>
public class MoveTests : GameTest {
	Drag2 handle;
	GameObject thing;

	Drag2 Handle(bool destroyWhenEndMove) {
		handle = Clickable<Drag2>("Handle");
		thing = Point("Thing", 6, 0).gameObject;
		handle.thing = thing;
		handle.destroyWhenEndMove = destroyWhenEndMove;
		Host.Frame();
		Host.Mouse(Vector3.zero, true);
		Host.Frame();
		return handle;
	}

	static void MouseTo(float x, float y, bool down = true) {
		Host.Mouse(new Vector3(x, y, 0), down);
		Host.Frame();
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void HandleDragsTheThingWhichSlidesToTheHandleOnRelease(bool destroyWhenEndMove) {
		Handle(destroyWhenEndMove);
		MouseTo(5, 3);
		Assert.Equal(new Vector3(5, 3, 0), thing.transform.position);
		MouseTo(5, 3, false);
		Host.Frame(4);
		if (destroyWhenEndMove)
			Assert.Equal(new Vector3(6, 0, 0), thing.transform.position);
		else
			Assert.InRange(Vector3.Distance(thing.transform.position, handle.transform.position), 0, 2);
	}

	[Fact]
	public void SelfDSendsTheThingHomeAndHoldsItUntilTheNextPress() {
		Handle(false);
		MouseTo(5, 3);
		// After SelfD the thing goes home and stays there despite the ongoing drag. Only a new
		// press on the handle at the origin makes it follow again.
		handle.SelfD();
		MouseTo(4, 1);
		MouseTo(4, 1, false);
		Host.Frame(4);
		Assert.Equal(new Vector3(6, 0, 0), thing.transform.position);
		MouseTo(0, 0);
		MouseTo(4, 1);
		Assert.Equal(new Vector3(4, 1, 0), thing.transform.position);
	}

	/// <summary>
	/// Records each direction letter and sets NewPotision one unit that way, so the test can check
	/// the object glides to it.
	/// </summary>
	class Swiper : SwipeScript {
		public string swipes = "";
		public Vector3 Target { get { return NewPotision; } }
		void Swiped(string direction, float x, float y) {
			swipes += direction;
			NewPotision = new Vector3(x, y, 0);
		}
		public override void OnSwipeRight() { Swiped("R", 1, 0); }
		public override void OnSwipeLeft() { Swiped("L", -1, 0); }
		public override void OnSwipeUp() { Swiped("U", 0, 1); }
		public override void OnSwipeDown() { Swiped("D", 0, -1); }
	}

	[Theory]
	[InlineData(120, 30, 3, "R")]
	[InlineData(-120, 30, 3, "L")]
	[InlineData(0, 120, 3, "U")]
	[InlineData(60, -60, 3, "D")]
	[InlineData(40, 0, 3, "")]
	[InlineData(120, 0, 9, "")]
	public void QuickLongTouchSwipesAlongItsDominantAxisAndTheObjectGlides(float dx, float dy, int frames, string swipes) {
		Swiper swiper = Make<Swiper>("Swiper");
		Host.Frame();
		Host.Touch(new Touch { phase = TouchPhase.Began, position = new Vector2(500, 300) });
		Host.Frame(frames);
		Host.Touch(new Touch { phase = TouchPhase.Ended, position = new Vector2(500 + dx, 300 + dy) });
		Host.Frame(20);
		Assert.Equal(swipes, swiper.swipes);
		// Twenty frames must be enough for the object to end within 0.01 of Target.
		Assert.InRange(Vector3.Distance(swiper.transform.position, swiper.Target), 0, 0.01f);
	}
}
