using UnityEngine;

public class TermOfUse : MonoBehaviour {
	/// <summary>
	/// Closes the popup this sits on.
	/// </summary>
	public void ClosePopup()
	{
		gameObject.SetActive(false);
	}
}
