using UnityEngine;

/// <summary>
/// On the player: a laser that meets it kills it, unless the shield is up or the player let go of an
/// anchor less than maxInvinTime ago (barrier breacher nodes open that window).
/// </summary>
public class Collision : MonoBehaviour {

	public static bool invincible;
	public static float invinTime;
	public static float maxInvinTime;

	// Use this for initialization
	void Start () {
		// Each run starts with no breach time.
		invincible = false;
		invinTime = 0;
		maxInvinTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (invincible) invinTime += Time.deltaTime;
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (NodeManager.activeNodes.Contains("node_shield")) return;
		if (invincible && invinTime < maxInvinTime) return;
		movePlayer.dead = true;
	}
}
