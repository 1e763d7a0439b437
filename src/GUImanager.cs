using UnityEngine;

public class GUImanager : MonoBehaviour {
	public GameObject hintKem;
	public GameObject hintGuest;
	private static GUImanager instance;
	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	/// <summary>
	/// Shows the cream hint of the GUImanager in the scene.
	/// </summary>
	public static void showHintKem()
	{
		instance.hintKem.SetActive(true);
	}
	
	public static void showHintGuest()
	{
		instance.hintGuest.SetActive(true);
	}
}
