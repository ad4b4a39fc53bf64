/*
 * Bobs the object vertically by 0.01 per frame, a tenth of the 0.1 Lerp offset. It heads up until
 * y reaches 11, then down until y reaches -12, and repeats.
 */
using UnityEngine;

public class scroll : MonoBehaviour {

    bool up;
	// Use this for initialization
	void Start () {
        up = true;
	}
	
	// Update is called once per frame
	void Update () {
        if (up)
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, .1f, 0), .1f);
        }
        else
        {
            transform.position = Vector3.Lerp(transform.position, transform.position - new Vector3(0, .1f, 0), .1f);
        }
        if (transform.position.y >= 11)
        {
            up = false;
        }
        if (transform.position.y <= -12)
        {
            up = true;
        }
	}
}
