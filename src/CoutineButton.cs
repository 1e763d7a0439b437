/*
 * Clicking destroys this object's parent, and this button with it, so a parent must exist.
 */
using UnityEngine;

public class CoutineButton : MonoBehaviour {
	void Awake () {
	}
	void Start () {
	}
	void Update () {
	}
	void OnMouseDown() {
		GameObject thing2Del = transform.parent.gameObject;
		Debug.Log("AAAAAAAAA" + thing2Del.name);
		Destroy(thing2Del);
	}
}
