/*
 * Shows saved play statistics on a full-screen panel, and returns to scene 0 once the return
 * button is pressed and a short delay runs out. Start reads the stored counters once, OnGUI draws
 * them on every GUI pass, and Update runs the countdown.
 */
using UnityEngine;

public class statsManager : MonoBehaviour {
	
	public Font myFont;
	public GUIStyle btnRtnStyle;
	
	private float btnTimer;
	private bool btnReturn;
	private GUIStyle gStyle = new GUIStyle();
	
	public static string sPlayCount;
	public static int connectednodes;
	public static int colorsused;
	 
	// Use this for initialization
	void Start () {
		// The countdown length is copied from the menu; if it starts at or below zero, Update
		// loads scene 0 on the first frame without any press.
		btnTimer = MenuManager.btnTimer;
		btnReturn = false;
		connectednodes = PlayerPrefs.GetInt("connectednodes");
		sPlayCount = PlayerPrefs.GetInt("playcount").ToString();
		
		// Font size follows screen width, so a screen 1200 pixels wide gives size 100.
		gStyle.fontSize = Screen.width/12;
		gStyle.normal.textColor = Color.white;
		gStyle.font = myFont;

		colorsused = PlayerPrefs.GetInt("colorsused");
	}
	
	// Update is called once per frame
	void Update () {
		// The timer only falls after the button has been pressed.
		if (btnReturn) btnTimer -= Time.deltaTime;
		
		if (btnTimer <= 0.0f)
        {
            Application.LoadLevel(0);
        }
		
	}
	void OnGUI(){
		GUI.DrawTexture(new Rect(Screen.width/20f,Screen.height/50f,Screen.width-(2f*Screen.width/20f),Screen.height-(2*Screen.height/50f)),Resources.Load ("Materials/stats_panel") as Texture2D);
		
	    //Distance
	    GUI.Label(new Rect(Screen.width/7f,(1.2f*Screen.height)/10,1,1), "Distance:  "+((int)(21.6674f*MenuManager.playtime)).ToString() +"m", gStyle);
		
		//playcount
		GUI.Label(new Rect(Screen.width/7f,(2.2f*Screen.height)/10,1,1), "Times played:  "+sPlayCount, gStyle);
		
		//Highscore
		GUI.Label(new Rect(Screen.width/7f,(3.2f*Screen.height)/10,1,1), "Highscore:  "+MenuManager.sHighScore, gStyle);
		//Time spent
		GUI.Label(new Rect(Screen.width/7f,(4.2f*Screen.height)/10,1,1), "Time spent:  "+((int)(MenuManager.playtime/60)).ToString()+"min", gStyle);
		//Nodes Used
		GUI.Label(new Rect(Screen.width/7f,(5.2f*Screen.height)/10,1,1), "Nodes used: "+ connectednodes.ToString(), gStyle);
		//Colors used
		GUI.Label(new Rect(Screen.width/7f,(6.2f*Screen.height)/10,1,1), "Colors used:  "+colorsused.ToString(), gStyle);
		
		// The button is a square with side width/5, centred horizontally, with its top at three
		// quarters of the height; at width 1000 it spans x 400 to 600.
		if (GUI.Button(new Rect(Screen.width/2f - Screen.width/5f/2f,Screen.height-Screen.height/4f, Screen.width/5f, Screen.width/5f),System.String.Empty,btnRtnStyle)){
			AudioSource.PlayClipAtPoint(MenuManager.btnSound, new Vector3(0,0,-500), 1);
			btnReturn = true; 
		}
	}
	
	
	
	
	
}
