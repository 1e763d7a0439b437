// Stand-in for iTween, the tweening library for Unity: Hash and MoveTo with "position", "speed" and
// "oncomplete". The object moves toward the position at that speed in game time, in a straight line
// whatever the ease type, and gets the oncomplete message on arrival.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }
	Vector3 target;
	float speed;
	string oncomplete;
	bool moving;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.target = (Vector3)args["position"];
		tween.speed = (float)args["speed"];
		tween.oncomplete = args["oncomplete"] as string;
		tween.moving = true;
	}

	void Update () {
		if (!moving)
			return;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, target) == 0) {
			moving = false;
			if (oncomplete != null)
				gameObject.SendMessage(oncomplete);
		}
	}
}
