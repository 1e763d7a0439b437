/*
 * Sends this object from start's x to end's x at a random height between up and down, at a random
 * speed of 0.2 to 3. iTween calls Move again on completion, so the trip repeats forever. Its
 * sorting order is 2 when it starts above otherCar and 1 otherwise, so it draws in front of
 * otherCar only then.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public Transform start;
	public Transform end;
	public Transform up;
	public Transform down;
	public iTween.EaseType easetype;
	public GameObject otherCar;
	private Vector3 tempEnd;
	private Vector3 tempStart;
	// Use this for initialization
	void Start () {
		Move ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void Move()
	{
		float y = Random.Range (up.position.y, down.position.y);
		tempStart = new Vector3(start.position.x,y,0f);
		tempEnd =  new Vector3(end.position.x,y,0f);
		transform.position=tempStart;
		if(transform.position.y>otherCar.transform.position.y)
			renderer.sortingOrder=2;
		else
			renderer.sortingOrder=1;
		iTween.MoveTo(gameObject, iTween.Hash("position", tempEnd, "speed", Random.Range(0.2f,3f), "oncomplete", "Move", "easetype",easetype));
	}
}
