/*
 * Flies the player along dir at speed each frame and, while a key is held, locks onto an anchor
 * and orbits it. FindNearestAnchor picks the target, and a line grows toward it over a few frames.
 * Once CalculateK shows the anchor is no longer ahead, FindEnterDirection, calcRotDegree and
 * CorrectAngle set up the orbit, and rotation turns dir each frame. Releasing the mouse button
 * drops the anchor and marks it used. On death, stats and highscore are saved once. Many fields
 * are static and read or reset by other classes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class movePlayer : MonoBehaviour {

    AudioClip mirrorSound;
    GameObject lockedAnchor;
    GameObject lastTarget;
    /// <summary>
    /// While true, Update adds frame time to GameGUI.ttimer.
    /// </summary>
    public static bool AdTimer = false;
    /// <summary>
    /// The anchor currently locked; null while flying free.
    /// </summary>
    public static GameObject target;
    public static float speed;
    /// <summary>
    /// Degrees the orbit turns per frame, from calcRotDegree.
    /// </summary>
    public static float rotationDegree;
    /// <summary>
    /// Set by FindEnterDirection; chooses the sign of each turn in rotation and CorrectAngle.
    /// </summary>
    bool clockwise;
    public static Vector3 dir;
    List<GameObject> lAnchors;
    public static bool maySearch;  // Should we check if an achor should be found
    public static bool bSpin;
    Vector3 vCon;
    LineRenderer lineRenderer;
    Vector3 lrTargetPos; // Target sun ziehn
    Color c;
    /// <summary>
    /// Greatest y reached this run; compared with the saved highscore on death and used by
    /// SceneEvents to place its sweeping sprite.
    /// </summary>
    public static float HighestPoint;
    /// <summary>
    /// Orbit distance to target; 0 disables the clamp that holds the player on the circle.
    /// </summary>
    public static float radius;
    Texture2D usedNodeTex;
    SpriteRenderer spr;
    public static bool mayRenderUseless = false; // Render RequiredNodeTExture? What if the Last Node His A Required Node?
    public static bool displayAd;
    public static bool mayRandomAd;
    /// <summary>
    /// maySave makes the death-time save run only once; dead stops input and starts that save.
    /// </summary>
    public static bool maySave, dead;
    float gameTime;
    public bool reset;
    /// <summary>
    /// Anchors reached this run, added to the stored total on death.
    /// </summary>
    public static int Connections;
    Vector3 TargetCenter;
    /// <summary>
    /// TargetCenter is taken when an anchor is locked and PlayerCenter every frame after the orbit
    /// clamp; their difference is the radius vector used by the orbit setup.
    /// </summary>
    Vector3 PlayerCenter;
    public GameObject anchor1, anchor2, anchor3;
    /// <summary>
    /// Divisor for the growing line: from 5 it draws 1/5, 1/4, 1/3 and 1/2 of the way on successive
    /// frames, then reaches the target.
    /// </summary>
    float lrTimer;
    float f;
    /// <summary>
    /// Input is ignored until this falls below 0, 0.2 s after start.
    /// </summary>
    float Starttimer;
    AudioClip AnchorSound;
    float FindAnchorTimer;

    // Use this for initialization
    void Start () {
        mirrorSound = Resources.Load("Materials/sound/mirror", typeof(AudioClip)) as AudioClip;
        FindAnchorTimer = .05f;
        AdTimer = false;
        AnchorSound = Resources.Load("Materials/sound/anchor_connect", typeof(AudioClip)) as AudioClip;
        lrTargetPos = new Vector3(0, 0, 0);
        lrTimer = 10f;
        // Inspector flag that wipes all saved preferences when the scene starts.
        if (reset)
        {
            ResetSave();
        }
        GetComponent<CircleCollider2D>().enabled = true;
        Connections = 0;
        Starttimer = 0.2f;
        gameTime = 0f;
        dir = new Vector3(0f, 1f, 0f);
        maySave = true;
        mayRandomAd = true;
        dead = false;
        mayRenderUseless = false;
        usedNodeTex = Resources.Load("Materials/node_used") as Texture2D;
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetWidth(0.04f, 0.04f);
        lineRenderer.SetColors(Color.green, Color.green);
        speed = 0.3f;
        maySearch = true;
        bSpin = false;
        HighestPoint = 0;
        displayAd = false;
        // Drops destroyed anchors, which compare equal to null, from the shared list; i-- keeps
        // the shifted element from being skipped.
        for (int i = 0; i < CreateAnchorPoint.lAncors.Count; i++)
        {
            if (CreateAnchorPoint.lAncors[i] == null)
            {
                CreateAnchorPoint.lAncors.RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Static fields keep their values across scene loads, so this returns them to defaults for a
    /// new run, including the tail colour paths and radius, which Start does not touch.
    /// </summary>
    public static void Reset()

    {
        GameGUI.ttimer = 0;
        AdTimer = false;
        TailTrailSine.colorPath = "23";
        TailTrailOffset.colorPath = "22";
        TailSegment.colorPath = "24";
        radius = 0;
        mayRenderUseless = false;       
        Connections = 0;
        CamFollow.CamRotSpeed = 0.2f;
        speed = 0.2f;
        mayRandomAd = true;
        maySave = true;
        displayAd = false;
        rotationDegree = 0;
        dir = new Vector3(0, 1, 0);
        maySearch = true;
        bSpin = false;
        HighestPoint = 0;
        dead = false;
    }


    /// <summary>
    /// Int Random.Range excludes its upper bound, so colorbg is 0 to 3 and a is 1 to 8, and each
    /// case is covered. Each case n gives Offset 3n-2, Sine 3n-1 and Segment 3n; case 8 is the
    /// default triplet. anchor1 to anchor3 then show the three chosen colours.
    /// </summary>
    void ChangeTailColors()
    {
        int colorbg = UnityEngine.Random.Range(0, 4);
        switch (colorbg)
        {
            case 1:
                c = Color.cyan;
                break;

            case 2:
                c = Color.yellow;
                break;

            case 3:
                c = Color.red;
                break;

            case 0:
                c = Color.green;
                break;

        }
        GetComponent<GameGUI>().gStyle.normal.textColor = c;
        int a = UnityEngine.Random.Range(1, 9);
        switch (a)
        {
            case 1:
                TailTrailOffset.colorPath = "1";
                TailSegment.colorPath = "3";
                TailTrailSine.colorPath = "2";
                break;
            case 2:
                TailTrailOffset.colorPath = "4";
                TailSegment.colorPath = "6";
                TailTrailSine.colorPath = "5";
                break;
            case 3:
                TailTrailOffset.colorPath = "7";
                TailSegment.colorPath = "9";
                TailTrailSine.colorPath = "8";
                break;
            case 4:
                TailTrailOffset.colorPath = "10";
                TailSegment.colorPath = "12";
                TailTrailSine.colorPath = "11";
                break;
            case 5:
                TailTrailOffset.colorPath = "13";
                TailSegment.colorPath = "15";
                TailTrailSine.colorPath = "14";
                break;
            case 6:
                TailTrailOffset.colorPath = "16";
                TailSegment.colorPath = "18";
                TailTrailSine.colorPath = "17";
                break;
            case 7:
                TailTrailOffset.colorPath = "19";
                TailSegment.colorPath = "21";
                TailTrailSine.colorPath = "20";
                break;
            case 8:
                TailTrailOffset.colorPath = "22";
                TailSegment.colorPath = "24";
                TailTrailSine.colorPath = "23";
                break;
        }
        anchor1.GetComponent<SpriteRenderer>().sprite = Resources.Load("Materials/tail_" + TailTrailOffset.colorPath, typeof(Sprite)) as Sprite;
        anchor2.GetComponent<SpriteRenderer>().sprite = Resources.Load("Materials/tail_" + TailTrailSine.colorPath, typeof(Sprite)) as Sprite;
        anchor3.GetComponent<SpriteRenderer>().sprite = Resources.Load("Materials/tail_" + TailSegment.colorPath, typeof(Sprite)) as Sprite;
    }

    // Update is called once per frame
    void Update() {
        // While an anchor is locked or node_beam is active, CreateAnchorPoint.timer is held at 5;
        // it counts down only while flying free.
        if (target != null || NodeManager.activeNodes.Contains("node_beam"))
        {
            CreateAnchorPoint.timer = 5;
            FindAnchorTimer = .05f;
        }
        else
        {
            FindAnchorTimer -= Time.deltaTime;
        }
        if (AdTimer)
        {
            GameGUI.ttimer += Time.deltaTime;
        }
        if (Starttimer >= 0)
        {
            Starttimer -= Time.deltaTime;
        }
        gameTime += Time.deltaTime;
        if (NodeManager.activeNodes.Contains("node_beam"))
        {
            lineRenderer.enabled = false;
        }
        else
        {
            lineRenderer.enabled = true;
        }
        if (dead)
        {
            if (maySave)
            {
                GetComponent<CircleCollider2D>().enabled = false;
                MenuManager.playtime += gameTime;
                PlayerPrefs.SetFloat("playtime", MenuManager.playtime);
                float hS;
                // A failed parse leaves hS at 0, so any positive height becomes the new highscore;
                // it is stored truncated, so 123.7 saves as 123.
                float.TryParse(SecurePlayerPrefs.GetString("highscore", "huehuehue"), out hS);
                if (HighestPoint > hS)
                {
                    SecurePlayerPrefs.SetString("highscore", ((int)HighestPoint).ToString(), "huehuehue");
                    MenuManager.sHighScore = ((int)HighestPoint).ToString();
                    PlayerPrefs.Save();
                }
                else
                {
                    MenuManager.sHighScore = SecurePlayerPrefs.GetString("highscore", "huehuehue");
                }
                int playcount = PlayerPrefs.GetInt("playcount");
                playcount += 1;
                PlayerPrefs.SetInt("playcount", playcount);
                statsManager.sPlayCount = playcount.ToString();
                int conNodes = PlayerPrefs.GetInt("connectednodes");
                conNodes += Connections;
                PlayerPrefs.SetInt("connectednodes", conNodes);
                statsManager.connectednodes = conNodes;
                int colorsused = PlayerPrefs.GetInt("colorsused");
                colorsused += NodeManager.ColorCounter;
                PlayerPrefs.SetInt("colorsused", colorsused);
                statsManager.colorsused = colorsused;
                NodeManager.ColorCounter = 0;
                PlayerPrefs.Save();
                maySave = false;
            }
            // mayRandomAd is cleared after this first dead frame, so the one-in-six ad roll
            // happens only once per death.
            if (UnityEngine.Random.Range(0, 6) == 0 && mayRandomAd)
            {
                displayAd = true;
                AdTimer = true;
            }
            mayRandomAd = false;
        }
        if (transform.position.y > HighestPoint)
        {
            HighestPoint = transform.position.y;
        }
        // Keeps dir at unit length so speed is the distance moved per frame; CorrectAngle leaves
        // dir scaled by speed, and this undoes that on the next frame.
        dir.Normalize();
        // some dirty tweaking.
        if (NodeManager.activeNodes.Contains("node_speedtemper") && NodeManager.timerSpeedtemper <= 0 && NodeManager.maySpeedtemper && !bSpin)
        {
            // Picks a random speed every time the node's timer runs out, but never mid-orbit.
            speed = UnityEngine.Random.Range(.2f, .7f);
            NodeManager.timerSpeedtemper = 1f;
        }
        this.transform.position += dir * speed;
        // With no visible link, both line ends collapse onto the player and lrTimer goes back to
        // 5, so the next lock animates the line again.
        if (NodeManager.activeNodes.Contains("node_beam") || target == null || dead)
        {
            lineRenderer.enabled = false;
            lineRenderer.SetPosition(0, this.transform.position);
            lineRenderer.SetPosition(1, this.transform.position);
            lrTimer = 5f;
        }
        else
        {
            lineRenderer.enabled = true;
            // create laser from player to anchor
            if (lrTimer > 1)
            {
                lrTargetPos = this.transform.position + (target.transform.position - this.transform.position) / (lrTimer);
                lrTimer -= 1;
            }
            else
            {
                lrTargetPos = target.transform.position;
            }
            lineRenderer.SetPosition(0, this.transform.position);
            lineRenderer.SetPosition(1, lrTargetPos);
        }
        // Moving along the tangent drifts outward, so the player is put back on the circle of the
        // stored radius around the anchor.
        if (target != null && radius > 0 && !NodeManager.activeNodes.Contains("node_beam"))
        {
            Vector3 norVec = Vector3.Normalize(this.transform.position - target.transform.position);
            this.transform.position = target.transform.position + norVec * radius;
        }
        PlayerCenter = transform.position;

        // Flying free, speed decays by 0.0008 per frame while it is at least 0.3, so it settles
        // just under 0.3. While locked but not yet orbiting, it gains 0.007 per frame up to just
        // over 0.5.
        if (target == null)
        {
            if (speed >= 0.3f)
            {
                speed -= 0.0008f;
            }
            CreateAnchorPoint.timer -= Time.deltaTime;
        }
        else if (!bSpin)
        {
            if (speed <= 0.5f)
            {
                speed += 0.007f;
            }
        }

        if (Input.anyKey && !NodeManager.activeNodes.Contains("node_beam") && Starttimer < 0 && !dead)
        {
            if (maySearch)
            {
                // FindNearestAnchor leaves target null when no anchor may be locked; the search
                // then runs again on the next frame.
                FindNearestAnchor();
                if (target != null)
                {
                    lastTarget = target;
                    TargetCenter = target.transform.position;
                    maySearch = false;
                    AudioSource.PlayClipAtPoint(AnchorSound, new Vector3(0, 0, -500), 0.1f);
                }
            }
            if (bSpin)
            {
                Collision.invincible = false;
                Collision.invinTime = 0f;
                rotation();
            }
            // k <= 0 means the player has reached or passed the point of closest approach to the
            // anchor, so the orbit starts there.
            if (target != null && CalculateK(transform.position, target) <= 0 && !bSpin)
            {
                Connections++;
                NodeManager.manageNodes = true;
                // Reaching any anchor not named as a coloured or used node picks new tail colours.
                if (target.name != "node_blue" && target.name != "node_red" && target.name != "node_green" && target.name != "node_used")
                {
                    ChangeTailColors();
                }
                mayRenderUseless = true;
                if (!NodeManager.activeNodes.Contains("node_beam"))
                {
                    // The boost shrinks with distance, so f = 3.5 adds 0.1. Speed is set before
                    // calcRotDegree so the turn rate matches it, and FindEnterDirection must run
                    // first to set clockwise.
                    f = Vector3.Magnitude(target.transform.position - this.transform.position);
                    radius = f;
                    speed += 0.35f / f;
                    if (speed > 0.6f)
                    {
                        speed = 0.6f;
                    }
                    FindEnterDirection();
                    bSpin = true;
                    rotationDegree = calcRotDegree();
                    CorrectAngle();
                }
            }

        }
        // mayRenderUseless is set only together with a non-null target, so the rename can rely on
        // target. The new name keeps this anchor from picking tail colours again.
        if (Input.GetMouseButtonUp(0) && !dead)
        {
            Collision.invincible = true;
            if (mayRenderUseless)
            {                
                target.name = "node_used";
                spr = target.GetComponent<SpriteRenderer>();
                spr.sprite = Sprite.Create(usedNodeTex, new Rect(0, 0, usedNodeTex.width, usedNodeTex.height), new Vector2(0.5f, 0.5f));
            }
            // With node_mirror, releasing during an orbit reverses dir and turns the sprite 180
            // degrees.
            if (bSpin && NodeManager.activeNodes.Contains("node_mirror"))
            {
                this.transform.Rotate(Vector3.forward, 180);
                dir = -1 * dir;
                AudioSource.PlayClipAtPoint(mirrorSound, new Vector3(0, 0, -500));
            }
            if (NodeManager.activeNodes.Contains("node_speedtemper"))
            {
                NodeManager.maySpeedtemper = true;
            }

            mayRenderUseless = false;
            maySearch = true;
            radius = 0f;
            bSpin = false;
            target = null;
            lineRenderer.SetPosition(0, new Vector3(0f, 0f, 0f));
            lineRenderer.SetPosition(1, new Vector3(0f, 0f, 0f));
        }
    }

    /// <summary>
    /// Vector3.Angle gives 0 to 180, so this returns the negated unsigned angle from +x to the
    /// anchor-to-player vector, in radians.
    /// </summary>
    float FindEnterDegree(GameObject GameObj)
    {
        float rotDeg = 0f;
        Vector3 plyPos = this.transform.position;
        Vector3 goPos = GameObj.transform.position;

        rotDeg = -Vector3.Angle(new Vector3(1, 0, 0), (plyPos - goPos).normalized); // Not CCW!
        rotDeg = Mathf.Deg2Rad * rotDeg;

        return rotDeg;
    }

    /// <summary>
    /// Crossing +z with the radius vector (x, y) gives (-y, x), the counter-clockwise tangent; it
    /// is flipped for counter-clockwise orbits. The sprite turns by the unsigned angle to that
    /// tangent, signed by direction, and dir becomes the tangent scaled by speed.
    /// </summary>
    void CorrectAngle()
    {
        Vector3 cAngle = PlayerCenter - TargetCenter;
        Vector3 Tangent = Vector3.Cross(new Vector3(0, 0, 1f), cAngle);
        if (!clockwise)
        {
            Tangent *= -1;
        }
        Tangent.Normalize();
        float angle = Vector3.Angle(Tangent, dir);
        if (clockwise)
        {
            this.transform.Rotate(Vector3.forward, angle);
        }
        else
        {
            this.transform.Rotate(Vector3.forward, -angle);
        }
        dir = Tangent * speed;
    }

    /// <summary>
    /// Two lines run parallel to dir, shifted sideways from the player by the anchor's half-width
    /// r; dividing by vector2Player scales the rotated dir to length r. The anchor is refused when
    /// its centre lies within r of either line, that is within 2r sideways of the player's path.
    /// With r = 0.5, an anchor 0.8 off the path is refused and one 1.1 off is allowed. The lines
    /// are unbounded, so anchors behind count too.
    /// </summary>
    bool IsntAllowedToLock(GameObject obj)
    {
        bool retVal = false;

        float vector2Player = dir.magnitude / (obj.GetComponent<Renderer>().bounds.size.x / 2);
        Vector3 vPosRotated = Quaternion.AngleAxis(90, Vector3.forward) * dir; //vectorPosition rotated. Rotation will always be 90
        Vector3 lPosPlus = this.transform.position - vPosRotated / vector2Player;
        Vector3 lPosMinus = this.transform.position + vPosRotated / vector2Player;
        float k1 = CalculateK(lPosPlus, obj);
        float k2 = CalculateK(lPosMinus, obj);
        // Calc nearest point to Anchor(line One starts at lPosPlus, line Two starts at lPosMinus) P1
        Vector3 P1 = lPosPlus + k1 * dir - obj.transform.position;
        Vector3 P2 = lPosMinus + k2 * dir - obj.transform.position;
        if (P1.magnitude <= obj.GetComponent<Renderer>().bounds.size.x / 2
            || P2.magnitude <= obj.GetComponent<Renderer>().bounds.size.x / 2)
        {
            retVal = true;
        }
        return retVal;
    }

    /// <summary>
    /// Turns dir and the player sprite by rotationDegree each frame, and counter-turns the anchor
    /// sprite by the same amount.
    /// </summary>
    void rotation()
    {
        if (clockwise)
        {
            dir = Quaternion.AngleAxis(rotationDegree, Vector3.forward) * dir;
            this.transform.Rotate(Vector3.forward, rotationDegree);
            target.transform.Rotate(Vector3.forward, -rotationDegree);
        }
        else
        {
            dir = Quaternion.AngleAxis(-rotationDegree, Vector3.forward) * dir;
            this.transform.Rotate(Vector3.forward, -rotationDegree);
            target.transform.Rotate(Vector3.forward, rotationDegree);
        }
    }

    /// <summary>
    /// The first pass scores anchors by angle in degrees plus distance, keeping only those within
    /// 90 degrees of dir, within 15 units, not the last target and lockable. An anchor at 10
    /// degrees and 4 units scores 14 and beats one dead ahead at 15 units. If none qualify, the
    /// nearest lockable anchor in any direction is taken, and target stays null if none is
    /// lockable.
    /// </summary>
    void FindNearestAnchor()
    {
        GameObject output = null;
        float tAngle = 5646546f;
        foreach (GameObject go in CreateAnchorPoint.lAncors)
        {
            if (Vector3.Angle(go.transform.position - this.transform.position, dir) <= 90 && !IsntAllowedToLock(go))
            {
                Vector3 toAnchor = (go.transform.position - this.transform.position);
                if (toAnchor.magnitude <= 15 && go != lastTarget)
                {
                    if (tAngle > Vector3.Angle(go.transform.position - this.transform.position, dir) + (go.transform.position - this.transform.position).magnitude)
                    {
                        tAngle = Vector3.Angle(go.transform.position - this.transform.position, dir) + (go.transform.position - this.transform.position).magnitude;
                        output = go;
                    }
                }
            }
        }
        if (output == null)
        {
            tAngle = 10000000;
            foreach (GameObject go in CreateAnchorPoint.lAncors)
            {
                Vector3 dif = (this.transform.position - go.transform.position);
                if (dif.magnitude < tAngle && !IsntAllowedToLock(go))
                {
                    tAngle = (this.transform.position - go.transform.position).magnitude;
                    output = go;
                }
            }
        }
        target = output;
    }

    /// <summary>
    /// Returns k = -((p - a) . dir) / (dir . dir), the step along p + k*dir closest to anchor a.
    /// For p (0,0,0), a (0,5,0) and dir (0,1,0), k = 5; k &lt;= 0 means the anchor is level or
    /// behind.
    /// </summary>
    float CalculateK(Vector3 player, GameObject Anchor)
    {
        float x = -(player.x - Anchor.transform.position.x) * dir.x - (player.y - Anchor.transform.position.y) * dir.y - (player.z - Anchor.transform.position.z) * dir.z;

        float y = Mathf.Pow(dir.x, 2) + Mathf.Pow(dir.y, 2) + Mathf.Pow(dir.z, 2);

        return x / y;
    }

    /// <summary>
    /// Compares dir's angle to the outward radius vector at the player with the same angle at a
    /// point nudged along the counter-clockwise tangent. If the nudged point gives the larger
    /// angle, the orbit turns counter-clockwise, otherwise clockwise. The tangent is not
    /// normalised, so the nudge grows with the radius.
    /// </summary>
    void FindEnterDirection()
    {
        Vector3 norVec = Vector3.Normalize(this.transform.position - target.transform.position);
        Vector3 cAngle = PlayerCenter - TargetCenter;
        Vector3 tangent = Vector3.Cross(new Vector3(0f, 0f, 1), cAngle);
        Vector3 testPoint = transform.position + tangent * 0.1f;
        Vector3 norVecTest = Vector3.Normalize(testPoint - target.transform.position);
        if (Vector3.Angle(dir, norVec) < Vector3.Angle(dir, norVecTest))
        {
            clockwise = false;
        }
        else
        {
            clockwise = true;
        }
    }

    /// <summary>
    /// dir is unit length here, so one lap takes 2πr / speed frames and the result is 360·speed /
    /// (2πr) degrees per frame. For r = 3 and speed 0.5 that is about 37.7 frames, or 9.55 degrees.
    /// The local radius hides the static field.
    /// </summary>
    float calcRotDegree()
    {
        Vector3 cAngle = PlayerCenter - TargetCenter;
        float radius = cAngle.magnitude;
        float u = 2 * Mathf.PI * radius;
        Vector3 dirTemp = dir * speed;
        float t = u / dirTemp.magnitude;
        return 360 / t;
    }

    /// <summary>
    /// Deletes every stored preference, highscore and stats included, and writes the change out at
    /// once.
    /// </summary>
    void ResetSave()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
    }
}
