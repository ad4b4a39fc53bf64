/*
 * Shows a return button that plays the shared click sound and loads scene 0 after a short delay.
 * When intru is set, it also shows two hold-to-repeat buttons that move the camera and this object
 * up or down together. Start copies the delay from MenuManager.btnTimer and makes the button
 * styles stretch, OnGUI sets btnRtn, and Update counts down only after that.
 */
using UnityEngine;

public class Instr : UnityEngine.MonoBehaviour
{
    public GUIStyle btnStyleRtn;
    public GUIStyle btnUp;
    public GUIStyle btnDown;
    public bool intru;
    private bool btnRtn;
    public Camera myCam;
    private float btnTimer;

    // Use this for initialization
    private void Start()
    {
        btnTimer = MenuManager.btnTimer;
        btnRtn = false;
        // Zero fixed sizes plus stretching let each style's image fill whatever Rect OnGUI passes
        // in.
        btnStyleRtn.fixedWidth = 0;
        btnStyleRtn.fixedHeight = 0;
        btnStyleRtn.stretchHeight = true;
        btnStyleRtn.stretchWidth = true;
        btnUp.fixedWidth = 0;
        btnUp.fixedHeight = 0;
        btnUp.stretchHeight = true;
        btnUp.stretchWidth = true;
        btnDown.fixedWidth = 0;
        btnDown.fixedHeight = 0;
        btnDown.stretchHeight = true;
        btnDown.stretchWidth = true;
    }

    // Update is called once per frame
    private void Update()
    {
        if (btnRtn)
        {
            btnTimer -= Time.deltaTime;
        }
        if (btnTimer <= 0)
        {
            Application.LoadLevel(0);
        }
    }

    private void OnGUI()
    {
        // Square button W/5 on a side, centred horizontally at 85% of the height; on a 1080×1920
        // screen it sits at x 432, y 1632, 216 px wide.
        if (GUI.Button(new Rect(Screen.width / 2f - Screen.width / 5f / 2f, Screen.height / 10f * 8.5f,
            				    Screen.width / 5f, Screen.width / 5f), string.Empty, btnStyleRtn))
        {
            AudioSource.PlayClipAtPoint(MenuManager.btnSound, new Vector3(0f, 0f, -500f));
            btnRtn = true;
        }

        if (intru)
        {
            // RepeatButton returns true on each GUI call while held, so the 0.1-unit step repeats;
            // camera and object move by the same amount and stay aligned.
            if (GUI.RepeatButton(new Rect(Screen.width / 3f - Screen.width / 5f, Screen.height / 10f * 8.5f,
                                          Screen.width / 5f, Screen.width / 5f), string.Empty, btnDown))
            {
                myCam.transform.position -= new Vector3(0, 0.1f, 0);
                this.transform.position -= new Vector3(0, 0.1f, 0);
            }
            if (GUI.RepeatButton(new Rect(2f * Screen.width / 3f, Screen.height / 10f * 8.5f,
                                          Screen.width / 5f, Screen.width / 5f), string.Empty, btnUp))
            {
                myCam.transform.position += new Vector3(0, 0.1f, 0);
                this.transform.position += new Vector3(0, 0.1f, 0);
            }
        }
    }
}
