using UnityEngine;

public class highscoreLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // When no highscore exists yet, TryParse fails, hS is 0, and the line sits at height 0.
        float hS;
        float.TryParse(SecurePlayerPrefs.GetString("highscore", "huehuehue"), out hS);
        transform.position = new Vector3(0, hS, 0);
	}
	
	// Update is called once per frame
	void Update () {
        // Stretched with the camera's game width; the 5.66 divisor is tied to the sprite's width.
        transform.localScale = new Vector3(CamFollow.GameSize.x / 5.66f, 1, 1);
	}
}
