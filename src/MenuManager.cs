/*
 * Runs the title menu. Start writes default settings to PlayerPrefs on first launch, copies the
 * sound, voice, vibrate and tail settings into OptionsMenu, and fills public statics such as the
 * click sound, button delay, play time and high score. Start also sizes everything from the screen
 * width. Update shrinks and fades in the logo and, once a menu choice flag is set, waits 0.2 s
 * before loading that choice's scene. OnGUI draws the logo and slides the buttons in one after
 * another as startTime counts down; button clicks set those flags, quit, or open web pages.
 */
using UnityEngine;

public class MenuManager : UnityEngine.MonoBehaviour
{
    public GUIStyle btn1Style;
    public GUIStyle btn2Style;
    public GUIStyle btn3Style;
    public GUIStyle btn4Style;
    public GUIStyle btnFBStyle;
    public GUIStyle btnTWStyle;
    public GUIStyle btnYTStyle;

    /// <summary>
    /// Menu buttons are square, one fifth of the screen width on a side.
    /// </summary>
    private Vector2 btnSize;

    private float startTime;
    private float currentTime;
    private float logoX, logoY, logoW, logoH;

    /// <summary>
    /// Each button starts at the left edge; OnGUI moves it until it reaches the centred x, so these
    /// y values are only its starting rows at 35%, 45%, 55% and 67% of the height.
    /// </summary>
    private Vector2 btn1Pos;
    private Vector2 btn2Pos;
    private Vector2 btn3Pos;
    private Vector2 btn4Pos;
    private Vector2 logoPivot;

    /// <summary>
    /// Only the alpha of this colour is used, as the logo's fade-in level.
    /// </summary>
    private Color alphaFadedColor;

    private Texture2D logoTex;
    private GUIStyle gStyle = new GUIStyle();

    public static float playtime;
    public static string sHighScore;

    private Color c;
    private bool bTrans;
    /// <summary>
    /// Set to 0.2 in Start and copied by Instr as its return delay.
    /// </summary>
    public static float btnTimer;
    private Color old;

    /// <summary>
    /// Set by a menu click; Update then advances transitionScene and loads scene 1, 2 or 3
    /// respectively.
    /// </summary>
    private bool chPlay;
    private bool chOptions;
    private bool chStats;

    private bool bFirst;
    public static bool AdsDisabled;

    private float transitionScene;

    public static AudioClip btnSound;

    /// <summary>
    /// Loads the click sound from the same resource path that Start uses.
    /// </summary>
    private static void Reset()
    {
        AdsDisabled = false;
        btnSound = Resources.Load("Materials/sound/button", typeof (AudioClip)) as AudioClip;
    }

    // Use this for initialization
    private void Start()
    {
        bTrans = false;
        // GetInt returns 0 for a missing key, so this runs until FirstStart has been stored as 1;
        // Save commits the defaults immediately.
        if (PlayerPrefs.GetInt("FirstStart") == 0)
        {
            //First start ever of Get Apples
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("Voice", 1);
            PlayerPrefs.SetInt("Tail", 1);
            PlayerPrefs.SetInt("Vibrate", 1);
            PlayerPrefs.SetInt("FirstStart", 1);
            SecurePlayerPrefs.SetString("AdFree", "notevenclose", "YOUR_PREFS_PASSWORD");
            AdsDisabled = false; 
            PlayerPrefs.Save();
        }

        btnSound = Resources.Load("Materials/sound/button", typeof (AudioClip)) as AudioClip;
        btnTimer = 0.2f;

        // Any stored value other than 0 counts as on; a missing key reads as 0, so it counts as
        // off.
        if (PlayerPrefs.GetInt("Voice") == 0)
        {
            OptionsMenu.Voice = false;

        }
        else
        {
            OptionsMenu.Voice = true;
        }
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            OptionsMenu.Sound = false;
        }
        else
        {
            OptionsMenu.Sound = true;
        }
        if (PlayerPrefs.GetInt("Vibrate") == 0)
        {
            OptionsMenu.Vib = false;
        }
        else
        {
            OptionsMenu.Vib = true;
        }
        if (PlayerPrefs.GetInt("Tail") == 0)
        {
            OptionsMenu.Tail = false;
        }
        else
        {
            OptionsMenu.Tail = true;
        }

        // The per-frame steps in Update (25 px, 0.025 alpha) have no time scaling, so this cap
        // sets their speed.
        Application.targetFrameRate = 60;

        // The Sound setting also mutes or unmutes all audio through the global listener volume.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.volume = 0;
        }
        else
        {
            AudioListener.volume = 1;
        }

        chPlay = false;
        chOptions = false;
        chStats = false;

        AdsDisabled = false;

        transitionScene = 0;

        playtime = PlayerPrefs.GetFloat("playtime");
        sHighScore = SecurePlayerPrefs.GetString("highscore", "huehuehue");

        // A null, empty or single-space high score is shown as "0".
        if (sHighScore == null || sHighScore == string.Empty || sHighScore == " ")
            sHighScore = "0";

        gStyle.fontSize = Screen.width/20;
        gStyle.normal.textColor = Color.white;

        logoTex = Resources.Load("Materials/Title_Img") as Texture2D;
        alphaFadedColor = Color.white;
        alphaFadedColor.a = 0;

        // Logo centre sits horizontally centred, H/40 + W/4 from the top; logoX and logoY are
        // recomputed from it, so the logo shrinks about this point.
        logoPivot = new Vector2(Screen.width/2f, Screen.height/40f + Screen.width/4f);

        // The logo starts three screen widths square and Update shrinks it.
        logoW = Screen.width*3f;
        logoH = Screen.width*3f;

        logoX = logoPivot.x - logoW/2;
        logoY = logoPivot.y - logoH/2;

        // Counts down in Update; OnGUI compares it with 5, 4.75, 4.5, 4.25 and 3, bringing the
        // buttons in at 0, 0.25, 0.5, 0.75 and 2 s.
        startTime = 5.0f;

        btnSize = new Vector2(Screen.width/5f, Screen.width/5f);

        btn1Pos = new Vector2(0, 3.5f*Screen.height/10);
        btn2Pos = new Vector2(0, 4.5f*Screen.height/10);
        btn3Pos = new Vector2(0, 5.5f*Screen.height/10);
        btn4Pos = new Vector2(0, 6.7f*Screen.height/10);

        btn1Style.fixedWidth = 0;
        btn1Style.fixedHeight = 0;
        btn1Style.stretchHeight = true;
        btn1Style.stretchWidth = true;

        btn2Style.fixedWidth = 0;
        btn2Style.fixedHeight = 0;
        btn2Style.stretchHeight = true;
        btn2Style.stretchWidth = true;

        btn3Style.fixedWidth = 0;
        btn3Style.fixedHeight = 0;
        btn3Style.stretchHeight = true;
        btn3Style.stretchWidth = true;

        btn4Style.fixedWidth = 0;
        btn4Style.fixedHeight = 0;
        btn4Style.stretchHeight = true;
        btn4Style.stretchWidth = true;

        btnFBStyle.fixedWidth = 0;
        btnFBStyle.fixedHeight = 0;
        btnFBStyle.stretchHeight = true;
        btnFBStyle.stretchWidth = true;

        btnTWStyle.fixedWidth = 0;
        btnTWStyle.fixedHeight = 0;
        btnTWStyle.stretchHeight = true;
        btnTWStyle.stretchWidth = true;

        btnYTStyle.fixedWidth = 0;
        btnYTStyle.fixedHeight = 0;
        btnYTStyle.stretchHeight = true;
        btnYTStyle.stretchWidth = true;
    }

    // Update is called once per frame
    private void Update()
    {
        startTime -= Time.deltaTime;
        // Shrinks 25 px per frame while larger than W/1.5; for W = 1080 that runs from 3240 to
        // 715, 101 frames.
        if (logoW > Screen.width/1.5f)
        {
            logoW -= 25;
            logoX = logoPivot.x - logoW/2;
        }
        if (logoH > Screen.width/1.5f)
        {
            logoH -= 25;
            logoY = logoPivot.y - logoH/2;
        }
        // At 0.025 per frame the logo is fully opaque after 40 frames.
        if (alphaFadedColor.a < 1)
        {
            alphaFadedColor.a += 0.025f;
        }

        if (chPlay)
        {
            // All three choices share transitionScene; only play also sets bTrans, so options and
            // stats keep the menu drawn during the wait.
            transitionScene += Time.deltaTime;
            if (transitionScene > 0.2f)
                Application.LoadLevel(1);
        }
        if (chOptions)
        {
            transitionScene += Time.deltaTime;
            if (transitionScene > 0.2f)
                Application.LoadLevel(2);
        }
        if (chStats)
        {
            transitionScene += Time.deltaTime;
            if (transitionScene > 0.2f)
                Application.LoadLevel(3);
        }
    }

    private void OnGUI()
    {
        // Once play is chosen, the whole menu stays hidden until the scene loads.
        if (!bTrans)
        {
            // GUI.color is saved and restored so the fade alpha affects only the logo texture.
            c = GUI.color;
            old = c;
            c.a = alphaFadedColor.a;
            GUI.color = c;
            GUI.DrawTexture(new Rect(logoX, logoY, logoW, logoH), logoTex);
            GUI.color = old;

            if (startTime <= 5)
            {
                if (GUI.Button(new Rect(btn1Pos.x, btn1Pos.y, btnSize.x, btnSize.y), string.Empty, btn1Style))
                {
                    bTrans = true;
                    AudioSource.PlayClipAtPoint(btnSound, new Vector3(0f, 0f, -500f), 0.5f);
                    // Vibrates only when the OptionsMenu vibrate setting is on.
                    if (OptionsMenu.Vib)
                        Handheld.Vibrate();
                    chPlay = true;
                    
                }
                // Slides 3 px right and 0.5 px down on each OnGUI call until the left edge reaches
                // W/2 − W/10; for W = 1080 that is 144 calls ending 72 px lower. OnGUI can run
                // several times per frame, so the pace is per call, not per frame.
                if (btn1Pos.x < Screen.width / 2f - btnSize.x / 2)
                    btn1Pos += new Vector2(3, 0.5f);
                
            }
            if (startTime <= 4.75)
            {
             
                if (GUI.Button(new Rect(btn2Pos.x, btn2Pos.y, btnSize.x, btnSize.y), string.Empty, btn2Style))
                {
                    AudioSource.PlayClipAtPoint(btnSound, new Vector3(0f, 0f, -500f), 0.5f);
                    chOptions = true;
                }
                if (btn2Pos.x < Screen.width / 2f - btnSize.x / 2)
                    btn2Pos += new Vector2(3, 0.5f);
            }
            if (startTime <= 4.5)
            {
              
                if (GUI.Button(new Rect(btn3Pos.x, btn3Pos.y, btnSize.x, btnSize.y), string.Empty, btn3Style))
                {
                    AudioSource.PlayClipAtPoint(btnSound, new Vector3(0f, 0f, -500f), 0.5f);
                    chStats = true;
                }
                if (btn3Pos.x < Screen.width / 2f - btnSize.x / 2)
                    btn3Pos += new Vector2(3, 0.5f);
            }
            if (startTime <= 4.25)
            {
                if (GUI.Button(new Rect(btn4Pos.x, btn4Pos.y, btnSize.x, btnSize.y), string.Empty, btn4Style))
                {
                    // Quits the application without a sound or delay.
                    Application.Quit();
                }
                if (btn4Pos.x < Screen.width / 2f - btnSize.x / 2)
                    btn4Pos += new Vector2(3, 0.5f);
            }

            // Three square buttons W/3.5 on a side sit 10 px above the bottom, at the left edge,
            // centre and right edge; each opens a web page.
            if (startTime <= 3)
            {
                if (GUI.Button(new Rect(10, Screen.height - Screen.width / 3.5f - 10f, Screen.width / 3.5f,
                    Screen.width / 3.5f), string.Empty, btnFBStyle))
                {
                    Application.OpenURL("http://www.facebook.com/examplegamestudio");
                }

                if (GUI.Button(new Rect(Screen.width/2f - Screen.width/3.5f/2, Screen.height - Screen.width/3.5f - 10f, Screen.width/3.5f,
                    Screen.width/3.5f), string.Empty, btnYTStyle))
                {
                    Application.OpenURL("http://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
                }

                if (GUI.Button(new Rect(Screen.width - Screen.width / 3.5f - 10f, Screen.height - Screen.width / 3.5f - 10f, Screen.width / 3.5f,
                    Screen.width / 3.5f), string.Empty, btnTWStyle))
                {
                    Application.OpenURL("http://www.twitter.com/examplegamestudio");
                }
            }
        }
    }
}
