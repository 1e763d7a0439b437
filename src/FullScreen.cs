/*
 * Handles the Escape key and toggles the quit dialog, pausing audio and setting timeScale to 0
 * while the dialog is open. On Start it sets every GraphicRaycaster found to treat all object
 * kinds as blocking, then shows or hides the banner according to EnableBanner.
 * DialogQuit.ContinueGame reads EnableBanner and UirootEnable from this component to restore the
 * same state.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullScreen : MonoBehaviour {
	
	public GameObject DialogQuit;
	public GameObject Uiroot;
	public bool UirootEnable=true;
	GraphicRaycaster[] gr;
	public bool EnableBanner;
	public AppInAppAdsZoneB appads;

	void Start () {
		gr = GameObject.FindObjectsOfType(typeof(GraphicRaycaster)) as GraphicRaycaster[];
		if(gr != null){
		foreach( GraphicRaycaster g in gr) {
			g.blockingObjects = GraphicRaycaster.BlockingObjects.All;
		}
		}
		if(EnableBanner){
			MyAdsManager.ShowBanner();
		}else{
			MyAdsManager.HideBanner();
		}

	}

	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			// The popups are checked in a fixed order, and only the first active one is closed on
			// each key press; the dialog toggles only when none is open.
			if(GameObject.Find("TermOfUse2")!=null && GameObject.Find("TermOfUse2").activeSelf){
				GameObject.Find("TermOfUse2").GetComponent<TermOfUse>().ClosePopup();
			}else if(GameObject.Find("TermOfUse1")!=null && GameObject.Find("TermOfUse1").activeSelf){
				GameObject.Find("TermOfUse1").GetComponent<TermOfUse>().ClosePopup();
			}
			else if(GameObject.Find("xmlTems")!=null && GameObject.Find("xmlTems").activeSelf)
				GameObject.Find("xmlTems").SetActive(false);
			else 
				if(DialogQuit!=null){
				showQuitDialog();
				}
		}
		
	}
	public void showQuitDialog() {
		
		// Update still runs when timeScale is 0, so a second Escape press can close the dialog.
		if(!DialogQuit.activeInHierarchy)
		{
			AudioListener.pause = true;
			Time.timeScale = 0;
			if(EnableBanner){
				MyAdsManager.HideBanner();
			}
			DialogQuit.SetActive(true);
			if(Uiroot != null && UirootEnable){
				Uiroot.SetActive(false);
			}
		}else{
			// Closing reverses each step of opening.
			AudioListener.pause = false;
			Time.timeScale = 1;
			if(EnableBanner){
				MyAdsManager.ShowBanner();
			}
			if(Uiroot != null && UirootEnable){
				Uiroot.SetActive(true);
			}
			DialogQuit.SetActive(false);
		}
	}
}
