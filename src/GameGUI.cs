using UnityEngine;

/// <summary>
/// On the player: shows the height reached and, after death, a retry and a menu button. It also
/// shows the interstitial ad that a death may have rolled (movePlayer.displayAd).
/// </summary>
public class GameGUI : MonoBehaviour {

	public GUIStyle gStyle = new GUIStyle();
	public static float ttimer;

	// Use this for initialization
	void Start () {
		gStyle.fontSize = Screen.width/12;
		gStyle.normal.textColor = Color.white;
	}
	
	// Update is called once per frame
	void Update () {
		// ttimer counts from the death that rolled the ad, so the ad waits a second.
		if (movePlayer.displayAd && !MenuManager.AdsDisabled && ttimer > 1f) {
			AdNetwork.ShowInterstitial();
			movePlayer.displayAd = false;
		}
	}

	void OnGUI () {
		GUI.Label(new Rect(Screen.width/20f, Screen.height/40f, 1, 1), ((int)movePlayer.HighestPoint).ToString(), gStyle);
		if (movePlayer.dead) {
			if (GUI.Button(new Rect(Screen.width/2f - Screen.width/5f, Screen.height/10f*4, 2*Screen.width/5f, Screen.width/5f), "Retry", gStyle)) {
				NewRun(1);
			}
			if (GUI.Button(new Rect(Screen.width/2f - Screen.width/5f, Screen.height/10f*5.5f, 2*Screen.width/5f, Screen.width/5f), "Menu", gStyle)) {
				NewRun(0);
			}
		}
	}

	void NewRun (int scene) {
		// The statics outlive the scene, so they are reset before the next run.
		movePlayer.Reset();
		NodeManager.Reset();
		Application.LoadLevel(scene);
	}
}
