/*
 * Checks nextScene, DontDestroyObject, the AnimationSetValue event methods and a few small scene
 * scripts. Objects are built by hand and frames run with Host.Frame. Level loads are read back
 * through Application.loadedLevelName, which tests expect to be empty before anything is loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene changes, and the animation and scene helpers.</summary>
public class SceneTests : GameTest {
	/// <summary>
	/// The caller sets useLoad and thing2Destroy.
	/// </summary>
	nextScene Next(bool autoPlay, float delay) {
		nextScene next = Clickable<nextScene>("Next");
		next.nameLever = "Home";
		next.autoPlay = autoPlay;
		next.DelayTime = delay;
		return next;
	}

	[Theory]
	[InlineData(true, false, "Home")]
	[InlineData(false, true, "Loading")]
	public void NextSceneClearsThenLoadsTheLevelAfterTheDelay(bool autoPlay, bool useLoad, string level) {
		nextScene next = Next(autoPlay, 1);
		next.useLoad = useLoad;
		GameObject thing = new GameObject("Thing");
		GameObject par = new GameObject("Par") { tag = "par" };
		Object.DontDestroyOnLoad(thing);
		Object.DontDestroyOnLoad(par);
		next.thing2Destroy = new[] { thing };
		Host.Click(next.gameObject);
		Host.Frame(12);
		Assert.True(thing != null && par != null && Application.loadedLevelName == "");
		Host.Frame(6);
		Assert.True(thing == null && par == null);
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal("Home", useLoad ? GameManager.nextLevelname : Application.loadedLevelName);
	}

	[Fact]
	public void NextSceneWaitsWhileTheGameIsPaused() {
		Next(true, 0.5f);
		Host.Frame();
		// With time scale 0, twenty frames must not use up the 0.5 s delay. Once it is back at 1,
		// ten frames must be enough.
		Time.timeScale = 0;
		Host.Frame(20);
		Assert.Equal("", Application.loadedLevelName);
		Time.timeScale = 1;
		Host.Frame(10);
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void DontDestroyObjectSurvivesALevelLoadWhileOthersGo() {
		GameObject kept = Make<DontDestroyObject>("Kept").gameObject;
		Transform child = Point("Child", 0, 0);
		child.parent = kept.transform;
		GameObject other = new GameObject("Other");
		Application.LoadLevel("Home");
		Host.Frame();
		// The child survives with its kept parent, while the unmarked object is destroyed by the
		// load.
		Assert.True(kept != null && child != null && other == null);
	}

	static AnimationSetValue Animated(string name) { return Make<Animator>(name).gameObject.AddComponent<AnimationSetValue>(); }

	[Fact]
	public void AnimationEventsSetAnimatorValuesSpeedAndSounds() {
		AnimationSetValue events = Animated("Guest");
		events.speed = 2;
		events.nextStepID = 5;
		events.gameObject.AddComponent<AudioSource>();
		Host.Frame();
		Animator animator = events.GetComponent<Animator>();
		Assert.Equal(2, animator.speed);
		events.setIntValue("mood", 4);
		events.setManuelStageValue();
		// setManuelStageValue is expected to write nextStepID, 5, into stage.
		Assert.Equal((4, 5), (animator.GetInteger("mood"), animator.GetInteger("stage")));
		events.PlaySound();
		Assert.True(events.audio.isPlaying);
		events.StopSound();
		Assert.False(events.audio.isPlaying);
		events.sound = new AudioClip { name = "bell" };
		events.PlaySound();
		Assert.Equal("bell", Host.Sounds.Last().name);
		events.randomSpeed();
		// randomSpeed must pick a speed from 0.3 to 1.
		Assert.InRange(animator.speed, 0.3f, 1f);
		events.Disable();
		Assert.False(animator.enabled);
	}

	[Fact]
	public void DestroyItselfTakesTheParentWhenThereIsOne() {
		AnimationSetValue alone = Animated("Alone");
		AnimationSetValue child = Animated("Child");
		GameObject group = new GameObject("Group");
		child.transform.parent = group.transform;
		Host.Frame();
		// The lone object destroys only itself. The child takes its parent group down with it.
		alone.DestroyItself();
		child.DestroyItself();
		Host.Frame();
		Assert.True(alone == null && group == null && child == null);
	}

	[Fact]
	public void FrozenAnimatorStartsOneOrTwoSecondsLaterAndAnObjectRemovesItself() {
		Animator animator = Make<Animator>("Ware");
		animator.gameObject.AddComponent<AnimationWare>();
		AutoDestroy spark = Make<AutoDestroy>("Spark");
		Host.Frame();
		// AnimationWare holds the Animator at speed 0. The AutoDestroy object must be gone within
		// 15 frames while the speed is still 0, and after 32 frames in all the speed must lie
		// between 0.5 and 1.
		Assert.True(animator.speed == 0 && spark != null);
		Host.Frame(15);
		Assert.True(animator.speed == 0 && spark == null);
		Host.Frame(17);
		Assert.InRange(animator.speed, 0.5f, 1f);
	}

	[Fact]
	public void CarDrivesLaneAfterLaneAndDrawsOverTheLowerCar() {
		Car car = Make<SpriteRenderer>("Car").gameObject.AddComponent<Car>();
		car.start = Point("Start", -5, 0);
		car.end = Point("End", 5, 0);
		car.up = Point("Up", 0, 2);
		car.down = Point("Down", 0, -2);
		car.otherCar = Point("OtherCar", 0, 0).gameObject;
		int lanes = 0;
		// Frames are a quarter second, and at most 500 are run. A new lane shows as x dropping
		// back toward the start. Each lane must lie between down and up, with sorting order 2
		// above the middle and 1 below it.
		for (int i = 0; i < 500 && lanes < 3; i++) {
			float x = car.transform.position.x;
			Host.Frame(1, 0.25f);
			if (car.transform.position.x < x) {
				lanes++;
				Assert.InRange(car.transform.position.y, -2, 2);
				Assert.Equal(car.transform.position.y > 0 ? 2 : 1, car.renderer.sortingOrder);
			}
		}
		Assert.Equal(3, lanes);
	}

	[Fact]
	public void SortingLayerAndCameraAspectAreSet() {
		setLayer layer = Make<SpriteRenderer>("Sign").gameObject.AddComponent<setLayer>();
		layer.nameLayer = "Front";
		layer.sortInt = 4;
		Make<CamareAutoFull>("Aspect").myAspect = 1.5f;
		// setLayer must apply its layer name and order after one frame, and CamareAutoFull must
		// set the main camera's aspect.
		Host.Frame();
		Assert.Equal(("Front", 4), (layer.renderer.sortingLayerName, layer.renderer.sortingOrder));
		Assert.Equal(1.5f, Camera.main.aspect);
	}
}
