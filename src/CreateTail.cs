using UnityEngine;

/// <summary>
/// On the tail quad: advances fX, the phase by which the three tail strands swing.
/// </summary>
public class CreateTail : MonoBehaviour {

	public static float fX;

	// Update is called once per frame
	void Update () {
		// 10 radians a second: about one and a half swings.
		fX += 10f * Time.deltaTime;
	}
}
