using UnityEngine;

/// <summary>
/// On the game's main camera: stays over the player, keeping its own z, and turns about z by
/// CamRotSpeed degrees a frame. GameSize is the width and height that the camera shows, in world
/// units.
/// </summary>
public class CamFollow : MonoBehaviour {

	public static Vector2 GameSize;
	public static float CamRotSpeed = 0.2f;
	public GameObject player;

	// Use this for initialization
	void Start () {
		float height = 2 * GetComponent<Camera>().orthographicSize;
		GameSize = new Vector2(height * Screen.width / Screen.height, height);
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
		transform.Rotate(Vector3.forward, CamRotSpeed);
	}
}
