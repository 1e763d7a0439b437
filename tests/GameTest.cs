using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new engine, with the scripts' static fields back at their first values, and a camera.
/// </summary>
public abstract class GameTest {
	static readonly (FieldInfo, object)[] firstValues = typeof(GameManager).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

	protected GameTest() {
		Host.Reset();
		foreach ((FieldInfo field, object value) in firstValues)
			field.SetValue(null, value);
		Make<Camera>("Main Camera", 0, 0, -10);
	}

	protected static T Make<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new() {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		return g.AddComponent<T>();
	}

	/// <summary>A component on an object with a collider, for the mouse to click.</summary>
	protected static T Clickable<T>(string name, float x = 0, float y = 0) where T : Component, new() {
		return Make<BoxCollider2D>(name, x, y).gameObject.AddComponent<T>();
	}

	protected static Transform Point(string name, float x, float y) {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		return g.transform;
	}

	protected static BannerView Banner() {
		return (BannerView)typeof(MyAdsManager).GetField("bannerView", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	protected static int Stage(Component c) { return c.GetComponent<Animator>().GetInteger("stage"); }
}
