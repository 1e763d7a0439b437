/*
 * Sets this object's renderer to sorting layer nameLayer and order sortInt once, at Start.
 */
using UnityEngine;


public class setLayer : MonoBehaviour {
	public string nameLayer;
	public int sortInt;
	// Use this for initialization
	void Start () {
		gameObject.renderer.sortingLayerName = nameLayer;
		gameObject.renderer.sortingOrder = sortInt;
	}
	
	void Update () {}
}
