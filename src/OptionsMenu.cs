/*
 * Draws the options screen with immediate-mode GUI. Four toggle buttons flip static flags read
 * elsewhere (NodeManager reads Vib), save 0 or 1 to PlayerPrefs and swap the button texture. Three
 * navigation buttons set a flag, and Update waits out a delay copied from MenuManager.btnTimer
 * before loading scene 4, 0 or 5. Start makes the styles stretch and shows the off texture for
 * each setting saved as 0.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour {
	
	/// <summary>
	/// Start does not read these flags; it only sets button textures from PlayerPrefs.
	/// </summary>
	public static bool Sound;
	public static bool Vib;
	public static bool Tail;
	public static bool Voice;
	
	private Texture2D logoTex;
	
	public GUIStyle btnStyleAds;
	public GUIStyle btnStyleSound;
	public GUIStyle btnStyleVib;
	public GUIStyle btnStyleTail;
	public GUIStyle btnStyleRtn;
	public GUIStyle btnStyleVoice;
	public GUIStyle btnStyleHelp;
	public GUIStyle btnStyleDon;
	public GUIStyle btnStyleCred;
	
	/// <summary>
	/// Countdown before leaving the screen; it only runs once a navigation button is pressed.
	/// </summary>
	private float btnTimer;
	private bool btnHelp;
	private bool btnCredits;
	private bool btnReturn;
	
	void Start()
	{
		btnHelp = btnCredits = btnReturn = false;
		
		btnTimer = MenuManager.btnTimer;
		
		SetBtnStyle(btnStyleCred); SetBtnStyle(btnStyleDon); SetBtnStyle(btnStyleHelp);	SetBtnStyle(btnStyleVoice);
		SetBtnStyle(btnStyleAds); SetBtnStyle(btnStyleRtn); SetBtnStyle(btnStyleSound);
		SetBtnStyle(btnStyleVib); SetBtnStyle(btnStyleTail);
		
		setBtnDefault(btnStyleSound, "Sound"); setBtnDefault(btnStyleVib, "Vibrate"); setBtnDefault(btnStyleTail, "Tail"); setBtnDefault(btnStyleVoice, "Voice");
		
		logoTex = Resources.Load("Materials/options1") as Texture2D;
		
	}
	
	void Update()
	{
		// Pressing a button starts the shared countdown, and when it reaches zero each set flag
		// loads its scene.
		if (btnHelp || btnCredits || btnReturn)
		{
			btnTimer -= Time.deltaTime;
		}
		if (btnTimer <= 0)
		{
			if (btnHelp)
			{
				Application.LoadLevel(4);
			}
			if (btnReturn)
			{
				Application.LoadLevel(0);
			}
			if (btnCredits)
			{
				Application.LoadLevel(5);
			}
		}	
	}
	
	void OnGUI()
	{
		// The logo is centred at two thirds of the screen width, one twentieth down from the top.
		GUI.DrawTexture(new Rect(Screen.width/2f - Screen.width/1.5f / 2f, Screen.height/20f, Screen.width/1.5f, Screen.height/5f), logoTex); //logoBtn
		
		// Buttons are squares with a side of one fifth of the screen width, centred on the
		// one-third and two-thirds columns, with rows at 0.27, 0.42, 0.57 and 0.72 of the height.
		if(GUI.Button(new Rect(Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 2.7f , Screen.width/5f, Screen.width/5f), " ", btnStyleSound))
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			// Texture and saved value follow the new state and are chosen from the old flag before
			// it flips; the volume change applies to all audio.
			if (Sound)
			{
				btnStyleSound.normal.background=Resources.Load("Materials/sound_off") as Texture2D;
				PlayerPrefs.SetInt("Sound",0);
				AudioListener.volume = 0;
			}
			else
			{
				btnStyleSound.normal.background=Resources.Load("Materials/sound_on") as Texture2D;
				PlayerPrefs.SetInt("Sound",1);
				AudioListener.volume = 1;
			}
			Sound = !Sound;
		}
		
		if(GUI.Button(new Rect(2*Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 2.7f , Screen.width/5f, Screen.width/5f), " ", btnStyleVib))
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			if (Vib)
			{
				PlayerPrefs.SetInt("Vibrate",0);
				btnStyleVib.normal.background=Resources.Load("Materials/vibrate_off") as Texture2D;
			}
			else
			{
				// Vibrates once as feedback when vibration is switched on.
				Handheld.Vibrate();
				PlayerPrefs.SetInt("Vibrate",1);
				btnStyleVib.normal.background=Resources.Load("Materials/vibrate_on") as Texture2D;
			}	
			Vib = !Vib;
		}
		
		if(GUI.Button(new Rect(Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 4.2f , Screen.width/5f, Screen.width/5f), " ", btnStyleTail))
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			if (Tail)
			{
				PlayerPrefs.SetInt("Tail",0);
				btnStyleTail.normal.background=Resources.Load("Materials/tail_off") as Texture2D;
			}
			else
			{
				PlayerPrefs.SetInt("Tail",1);
				btnStyleTail.normal.background=Resources.Load("Materials/tail_on") as Texture2D;
			}	
			Tail = !Tail;
		}
		
		if(GUI.Button(new Rect(Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 5.7f , Screen.width/5f, Screen.width/5f), " ", btnStyleVoice))
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			if (Voice)
			{
				PlayerPrefs.SetInt("Voice",0);
				btnStyleVoice.normal.background=Resources.Load("Materials/voice_off") as Texture2D;
			}
			else
			{
				PlayerPrefs.SetInt("Voice",1);
				btnStyleVoice.normal.background=Resources.Load("Materials/voice_on") as Texture2D;
			}	
			Voice = !Voice;
		}
		
		if(GUI.Button(new Rect(Screen.width/3f - Screen.width/5f/2.1f , Screen.height/10f * 7.2f , Screen.width/5f, Screen.width/5f), " ", btnStyleAds)) // ADS
		{
			Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.arcadegame");
		}

		if(GUI.Button(new Rect(2*Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 5.7f , Screen.width/5f, Screen.width/5f), " ", btnStyleHelp)) // HELP
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			btnHelp = true;
		}
		
		if(GUI.Button(new Rect(2*Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 4.2f , Screen.width/5f, Screen.width/5f), " ", btnStyleCred)) // CRED
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			btnCredits = true;
		}
		
		if(GUI.Button(new Rect(2*Screen.width/3f - Screen.width/5f/2f , Screen.height/10f * 7.2f , Screen.width/5f, Screen.width/5f), " ", btnStyleRtn)) // Retn
		{
			AudioSource.PlayClipAtPoint(MenuManager.btnSound,new Vector3(0,0,-500),0.5f);
			btnReturn = true;
		}
		
	}
	
	/// <summary>
	/// Handles only the off case: a key never saved reads as 0 and so shows off, while an on
	/// setting keeps the style's existing background.
	/// </summary>
	void setBtnDefault(GUIStyle gs, string btn)
	{
		if (PlayerPrefs.GetInt(btn) == 0)
		{
			// The texture name is the key plus _off ("Sound" becomes "Materials/Sound_off");
			// resource paths ignore case, so this loads sound_off.
			gs.normal.background = Resources.Load("Materials/" + btn + "_off") as Texture2D;
		}
	}
	
	/// <summary>
	/// Zero fixed sizes plus stretching make each button fill the Rect given to GUI.Button.
	/// </summary>
	void SetBtnStyle(GUIStyle gs)
	{
		gs.fixedWidth = 0;
		gs.fixedHeight = 0;
		gs.stretchHeight = true;
		gs.stretchWidth = true;
	}
}
