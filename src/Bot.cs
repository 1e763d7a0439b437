/*
 * On click, spawns a new pizza under PizzaGroup at one of two slot positions while fewer than two
 * children sit in animator stage 0 to 2. When there are two or more, nothing spawns. MakeChild
 * parents each new pizza under PizzaGroup, so later clicks count it.
 */
using UnityEngine;

using System.Collections.Generic;
public class Bot : MonoBehaviour {
	public GameObject PizzaObject;
	public Transform poCake1;
	public Transform poCake2;
	public Transform PizzaGroup;
	public List<GameObject> banhs;
	public AudioClip _au;
	private int show = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {}
	
	void OnMouseDown ()
	{
		int count =0;
		banhs = new List<GameObject>();
		// Counts children that are active and in stage 0, 1 or 2. Every child needs an Animator,
		// because its stage is read straight from GetComponent.
		foreach (Transform child in PizzaGroup) {
			banhs.Add (child.gameObject);
			Animator ani = child.gameObject.GetComponent<Animator>();
			int stage =ani.GetInteger("stage");
			if(child.gameObject.activeSelf && (stage >= 0 && stage < 3))
			{
				count ++;
			}
		}
		Debug.Log("I count" + count);
		// With no pizza in those stages the first slot is used and, in demo mode, the hint is
		// shown.
		if (count == 0) {
					MakeChild(PizzaObject,poCake1.position,Quaternion.identity);
					if(GameManager.DEMOMODE)
				GUImanager.showHintKem();
		} else if(count == 1 ) {
			      
			foreach(GameObject b in banhs)
			{
				Animator ani = b.GetComponent<Animator>();
				int stage =ani.GetInteger("stage");
				if(stage >=0 && stage < 3)
				{
					// The one pizza in those stages is nearer poCake1, so the new one goes to
					// poCake2, and the reverse. Only the first match is used, because of the
					// breaks.
					if(Vector3.Distance(b.transform.position,poCake1.position) < Vector3.Distance(b.transform.position,poCake2.position))
					{
						MakeChild(PizzaObject,poCake2.position,Quaternion.identity);
						break;
					}
					
					else
					{		        
						MakeChild(PizzaObject,poCake1.position,Quaternion.identity);					
						break;
					}
				}
					
			}
			if(GameManager.DEMOMODE)
			    {
				  GUImanager.showHintKem();
				  show--;
				}
		}
	}
	
	/// <summary>
	/// Plays _au at the bot's position, not at the spawn point.
	/// </summary>
	void MakeChild(GameObject g,Vector3 po,Quaternion qua){
		GameObject go = (GameObject)Instantiate (g,po, qua);
		go.transform.parent = PizzaGroup;
		AudioSource.PlayClipAtPoint(_au,transform.position);
	}
}
