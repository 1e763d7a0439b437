/*
 * Acts as a modal pause while it exists. Start makes every GraphicRaycaster block on all objects,
 * deactivates every UIRoot and hides the banner if a BannerControl shows one. It also sets time
 * scale to 0 and pauses audio. Escape destroys it, and OnDestroy undoes each step except the
 * raycaster setting.
 */
using UnityEngine;

public class DialogExitAddon : MonoBehaviour {
	private BannerControl bc;
	private UnityEngine.UI.GraphicRaycaster[] gr;
	private UIRoot[] roots;
	// Use this for initialization
	void Start () {
		bc =FindObjectOfType(typeof(BannerControl)) as BannerControl;
		gr = FindObjectsOfType(typeof(UnityEngine.UI.GraphicRaycaster)) as UnityEngine.UI.GraphicRaycaster[];
		roots = FindObjectsOfType(typeof (UIRoot)) as UIRoot[];
		
		if(gr!= null)
		{
			foreach(UnityEngine.UI.GraphicRaycaster g in gr)
			{
				g.blockingObjects = UnityEngine.UI.GraphicRaycaster.BlockingObjects.All;
			}
		}
		if(roots !=null)
		{
			foreach(UIRoot r in roots)
			{
				r.gameObject.SetActive(false);
			}
		}
		
		if(bc!= null && bc.showBanner )
		{
			MyAdsManager.HideBanner();
		}
		 Time.timeScale = 0;
         AudioListener.pause = true;
	}
	
	// Update is called once per frame
	void Update () {
		 if(Input.GetKeyDown(KeyCode.Escape))
		 {
		 	Destroy(gameObject);
		 }
	}
	
	/// <summary>
	/// Reactivates only the UIRoot objects found in Start; ones created since stay as they are.
	/// </summary>
	void OnDestroy()
	{
		if(bc!=null && bc.showBanner)
		{
			MyAdsManager.ShowBanner();
		}
		Time.timeScale = 1;
         AudioListener.pause = false;
		
		if(roots != null)
		{
			foreach(UIRoot r in roots)
			{
				r.gameObject.SetActive(true);
			}
		}
		
	}
}
