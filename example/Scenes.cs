using UnityEngine;

/// <summary>
/// The objects that the game's scenes would hold, made in code through the scripts' own fields: those kept
/// across levels and the "Loading" level. Kitchen holds the "Play" level.
/// </summary>
public static class Scenes {
	public static void Kept() {
		Keep("AdsManager").AddComponent<MyAdsManager>();
		GameObject app = Keep("LoadAdsApp");
		app.AddComponent<TestConnect>().Connected = true;
		app.AddComponent<LoadRemotePolicy>();
		GameObject manager = Keep("GameManager");
		AudioClip music = new AudioClip { name = "music" };
		manager.AddComponent<AudioSource>().clip = music;
		manager.AddComponent<GameManager>().backMusic = new[] { music };
		GameObject cam = Keep("CamLanscape");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<CamareAutoFull>();
		cam.AddComponent<FullScreen>();
	}

	static GameObject Keep(string name) {
		GameObject g = new GameObject(name);
		g.AddComponent<DontDestroyObject>();
		return g;
	}

	public static void Loading() {
		new GameObject("LoadingBar");
		new GameObject("Loading1").AddComponent<Animator>();
		new GameObject("Loading").AddComponent<Loading>();
	}
}
