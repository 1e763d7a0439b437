/*
 * Holds static game state shared across scenes: level settings, score, countdown, the next scene
 * name and the demo flag. myUpdateLevel1 advances the level and loads that level's spawn time,
 * guest wait, target score and time limit. LoadLevel routes through a Loading scene while the ads
 * manager reports fewer than 4 ads shown. Instance members play background music and open the quit
 * dialog.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	private static int numAdsShow = 0;
	/// <summary>
	/// Opened by OpenUrl on click.
	/// </summary>
	public static string myURL = "https://play.google.com/store/apps/developer?id=Example+Studio";
	public static int level = 3;
	public AudioClip[] backMusic;
	private static GameObject _HomeDialog;
	private static GameObject _QuitDialog;
	
	public static int spawnTime = 5;
	public static int guestWait = 10;
	public static string nextLevelname;
	/// <summary>
	/// Bot reads this to decide whether to show hints; myUpdateLevel1 sets it for levels 1 to 6.
	/// </summary>
	public static bool DEMOMODE = true;
	
	/// <summary>
	/// Increments level, resets score to 0 and time to 60, then overwrites settings for levels 1 to
	/// 6. Example: ReplayGameButton sets level 0, so the next call gives level 1 with demo on,
	/// target 1, guest wait 1000 and time 600. Above 6, the default keeps the previous settings but
	/// with time 60.
	/// </summary>
	public static int myUpdateLevel1()
	{	
		Debug.Log("===========START MYUPDATELEVEL===========");
		Debug.Log("==>UPDATE LEVEL from"+level);
		level++;Debug.Log("==>AND LEVEL UPDATE TO"+level);
		
		 currentScore = 0 ;countTime = 60;
		Debug.Log("START SWITH");
		switch(level)
		{
			case 1 :
			{
				Debug.Log("CASE 1"); 
				DEMOMODE = true;
				spawnTime = 5;guestWait =1000;targetScore=1;countTime = 600;
				break;
			}
			case 2 :
			{
				Debug.Log("CASE 2");
				DEMOMODE = false;
				spawnTime= 5;guestWait =20;targetScore=100;countTime = 300;
				break;
			}
			case 3 :
			{	
				Debug.Log("CASE 3"); 
				DEMOMODE=false;
				spawnTime= 5;guestWait =20;targetScore=200;countTime = 300;
				break;	
			}
			case 4:
			{
				Debug.Log("CASE 4"); 
				DEMOMODE=false;
				spawnTime =5 ;guestWait = 15;targetScore =200;countTime = 180;
				break;
			}
			case 5:
			{
				Debug.Log("CASE 5"); 
				DEMOMODE=false;
				spawnTime =5 ;guestWait = 10;targetScore =200;countTime = 180;
				break;	
			}
			case 6:
			{
				Debug.Log("CASE 5"); 
				DEMOMODE=false;
				spawnTime =3 ;guestWait = 7;targetScore =250;countTime = 180;
				break;	
			}
			default:
			{
				Debug.Log("CASE DEFEULT");
				break;
			}
		}
		Debug.Log("END SWITH");
		
		Debug.Log("===========END MYUPDATELEVEL===========");
		return level;
		
	}
	
	public static int currentScore ;
	public static int targetScore ;
	public static int countTime;
	
	
	 
	
	// Use this for initialization
	void Start () {
		MyAdsManager.HideBanner();
	}
	
	/// <summary>
	/// ID indexes backMusic and must lie within it; the clip plays on this object's AudioSource.
	/// </summary>
	public void changeBackGround(int ID) {
		audio.clip = backMusic [ID];
		audio.Play ();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// With fewer than 4 ads shown, loads "Loading", whose LoadingScript later loads nextLevelname;
	/// otherwise loads nextLevelname directly.
	/// </summary>
	public static void LoadLevel(string nameLevel) {
		nextLevelname = nameLevel;
		
		if (MyAdsManager.GetNumAdsShow() < 4) {
			Application.LoadLevel ("Loading");
		} else {
			Application.LoadLevel (nextLevelname);
		}
	}
	
	public static void showHomeDialog()
	{
		if(_HomeDialog==null)
		{}
	}
	
	
	/// <summary>
	/// Spawns QuitDialog only when the static reference is null. Once the instance is destroyed,
	/// Unity's null check treats it as null, so the dialog can open again.
	/// </summary>
	public void showQuitDialog()
	{
		if(_QuitDialog== null)
		{
		   _QuitDialog = (GameObject)Instantiate(QuitDialog,QuitDialog.transform.position,QuitDialog.transform.rotation);
		}
	}

	void Awake()
	{
	}
	
	 
	
	public GameObject WinnerEffect;
	
	public GameObject QuitDialog;
	 
	public static void ShowBanner()
	{
	}
	
	public static void HideBanner()
	{
	}
	
	public static void ShowInterStitial()
	{
	}

	void OnDestroy()
	{
		
	}
}
