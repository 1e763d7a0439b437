/*
 * Drives an Animator integer "stage" on this object from 2D trigger contacts and clicks. A
 * "banh"-tagged object whose own stage is 2 moves this one from stage 0 to 1 on entry, and its
 * exit returns it to 0. A click at stage 3 with banhTrongBep set returns to 0 and re-enables that
 * object at stage 3 with its Drag target cleared.
 */
using UnityEngine;

public class Bep : MonoBehaviour {

	private Animator bep;
    public GameObject banhTrongBep;

	// Use this for initialization
	void Start () {
		bep = GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // While banhTrongBep is assigned, every trigger entry is ignored.
        if (banhTrongBep!=null)
            return;

        if (other.gameObject.tag.Equals("banh"))
        {
            Debug.Log("banh");
            if (bep.GetInteger("stage") == 0)
            {
                Animator banhAnimator = other.gameObject.GetComponent<Animator>();
                if (banhAnimator.GetInteger("stage")==2)
                {
                    bep.SetInteger("stage", 1);
                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag.Equals("banh"))
        {
            // Only the stage 1 set on entry is undone; other stages stay as they are.
            if (bep.GetInteger("stage") == 1)
                bep.SetInteger("stage", 0);
        }
    }
    void OnMouseDown()
    {
        Debug.Log("CLICKs");
        // Nothing in this class sets stage 3.
        if (bep.GetInteger("stage")==3 && banhTrongBep != null)
        {
            bep.SetInteger("stage", 0);
            banhTrongBep.SetActive(true);
            Vector3 pos = banhTrongBep.transform.position;
            pos.z = -2.0f;
            banhTrongBep.transform.position = pos;
            banhTrongBep.GetComponent<Animator>().SetInteger("stage", 3);
            Drag drag = banhTrongBep.GetComponent<Drag>();
            drag.TargetTag = string.Empty;
            drag.Reset();
            drag.onGoal = false;

            if (GameManager.DEMOMODE)
            {
                GUImanager.showHintGuest();
            }

        }
    }
}
