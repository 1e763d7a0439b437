using System.Linq;
using UnityEngine;

/// <summary>
/// The objects of the "Play" level, made as its scene would hold them: a tray that spawns dough, two ovens,
/// a bin and the hints.
/// </summary>
public class Kitchen {
	public Bot tray;
	public Bep oven1, oven2;
	public thungrac bin;
	public GUImanager hints;

	public Kitchen() {
		hints = new GameObject("GUImanager").AddComponent<GUImanager>();
		hints.hintKem = Hidden("HintKem");
		hints.hintGuest = Hidden("HintGuest");
		oven1 = Oven("Bep1", -2);
		oven2 = Oven("Bep2", 2);
		bin = Put<thungrac>("ThungRac", 5, -2, 3);
		bin._au = new AudioClip { name = "trash" };

		GameObject dough = Host.Prefab("Pizza");
		dough.tag = "banh";
		dough.AddComponent<BoxCollider2D>();
		dough.AddComponent<Animator>();
		dough.AddComponent<Drag>();
		dough.AddComponent<AnimationSetValue>();
		tray = Put<Bot>("Tray", -5, -2, 1);
		tray.PizzaObject = dough;
		tray.PizzaGroup = new GameObject("PizzaGroup").transform;
		tray.poCake1 = Put<Transform>("poCake1", -3, -2, 0);
		tray.poCake2 = Put<Transform>("poCake2", -1, -2, 0);
		tray._au = new AudioClip { name = "pop" };
	}

	public GameObject[] Doughs() { return tray.PizzaGroup.Cast<Transform>().Select(t => t.gameObject).ToArray(); }

	static GameObject Hidden(string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	static Bep Oven(string name, float x) {
		Bep oven = Put<Bep>(name, x, 2, 1.5f);
		oven.tag = "bep";
		oven.gameObject.AddComponent<Animator>();
		oven.gameObject.AddComponent<AnimationSetValue>();
		return oven;
	}

	/// <summary>An object at (x, y) with a square collider of the given size, when there is one, and the component.</summary>
	static T Put<T>(string name, float x, float y, float size) where T : Component, new() {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (size > 0)
			g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return typeof(T) == typeof(Transform) ? (T)(Component)g.transform : g.AddComponent<T>();
	}
}
