using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Places the anchors: a row every few units up to a screen height above the height reached, across
/// the game's width around the player, and one beside the player's path when it has flown free for
/// too long (timer, which movePlayer counts down).
/// </summary>
public class CreateAnchorPoint : MonoBehaviour {

	public static List<GameObject> lAncors = new List<GameObject>();
	public static float timer;
	public GameObject player;

	static readonly string[] kinds = { "node_blue", "node_red", "node_green", "node_random", "node_shield", "node_speedtemper",
		"node_beam", "node_mirror", "node_plusrotation", "node_minusrotation", "node_barrier_breacher" };
	float rowHeight;

	// Use this for initialization
	void Start () {
		timer = 5;
		rowHeight = player.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		while (rowHeight < movePlayer.HighestPoint + CamFollow.GameSize.y) {
			rowHeight += 2.5f;
			float x = player.transform.position.x + Random.Range(-CamFollow.GameSize.x/2, CamFollow.GameSize.x/2);
			Spawn(kinds[Random.Range(0, kinds.Length)], new Vector3(x, rowHeight, 0));
		}
		if (timer <= 0) {
			// Five units ahead and two to the side, clear of the path, so that it may be locked.
			Vector3 ahead = movePlayer.dir.normalized;
			Spawn(kinds[Random.Range(0, kinds.Length)], player.transform.position + ahead*5 + Quaternion.AngleAxis(90, Vector3.forward)*ahead*2);
			timer = 5;
		}
	}

	public static GameObject Spawn (string kind, Vector3 position) {
		GameObject anchor = new GameObject(kind);
		anchor.transform.position = position;
		anchor.AddComponent<SpriteRenderer>().sprite = Resources.Load("Materials/" + kind, typeof(Sprite)) as Sprite;
		lAncors.Add(anchor);
		return anchor;
	}
}
