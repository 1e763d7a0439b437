// Stand-ins for the ad kit on the "LoadAdsApp" object (TestConnect, LoadRemotePolicy, AppInAppAdsZoneB)
// and for NGUI's UIRoot: plain components whose values are set like inspector fields, with no network.
using UnityEngine;

public class TestConnect : MonoBehaviour {
	public bool Connected;
}

/// <summary>Starts with Loading's own values.</summary>
public class LoadRemotePolicy : MonoBehaviour {
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;
}

/// <summary>Remembers whether its ads are showing.</summary>
public class AppInAppAdsZoneB : MonoBehaviour {
	public bool showing;
	public void ShowAds() { showing = true; }
	public void disableShit() { showing = false; }
}

public class UIRoot : MonoBehaviour {
}
