/*
 * Drives two trigger sprites built in Start with kinematic bodies, and prunes anchors. DeathLaser
 * sweeps left, then right, on a 10-second cycle and sits 60 units below the player's best height.
 * Any anchor at or below its height is destroyed and removed from the shared anchor list. About
 * every 5 seconds a 1-in-15 roll launches Laser from below toward this object. The launch plays a
 * sound and starts a blinking warning icon in OnGUI, and Laser is parked again after 10 seconds of
 * flight.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneEvents : MonoBehaviour {

    System.Random rnd;
    GameObject Laser;
    AudioClip mLSound;
    Texture2D laserTex;
    SpriteRenderer laserRenderer;
    int rot;
    /// <summary>
    /// timer gates the launch roll: it counts up to 5 and resets to 0, so the roll in Update sees
    /// exactly 0 only on the frame after a reset; starting at 0.1 skips a roll on the first frame.
    /// </summary>
    float timer, timerLife;
    BoxCollider2D laserCollider;
    float blinkTimer, deathLaserX, sweepTimer;
    Rigidbody2D laserBody;
    BoxCollider2D deathLaserCollider;
    Rigidbody2D deathLaserBody;
    /// <summary>
    /// A zero vector marks Laser as idle; after a launch it holds the unit direction Laser moves
    /// along.
    /// </summary>
    Vector3 laserDir;
    GameObject DeathLaser;
    Texture2D deathLaserTex;
    SpriteRenderer deathLaserRenderer;
    /// <summary>
    /// warning is true while Laser is in flight; swap flips every 0.25 s so the icon blinks.
    /// </summary>
    bool warning, swap;
    // Use this for initialization
    void Start () {
        mLSound = Resources.Load("Materials/sound/mobile_laser", typeof(AudioClip)) as AudioClip;
        sweepTimer = 0;
        deathLaserX = 0;
        blinkTimer = 0;
        warning = false;
        timerLife = 0;
        DeathLaser = new GameObject();
        rot = 1;
        timer = 0.1f;
		rnd = new System.Random();
        Laser = new GameObject();
        laserDir = new Vector3(0, 0, 0);
        deathLaserTex = Resources.Load("Materials/followlaser") as Texture2D;
        laserTex = Resources.Load("Materials/mobilelaser") as Texture2D;
        Laser.AddComponent<SpriteRenderer>();
        DeathLaser.AddComponent<SpriteRenderer>();
        laserRenderer = Laser.GetComponent<SpriteRenderer>();
        deathLaserRenderer = DeathLaser.GetComponent<SpriteRenderer>();
        deathLaserRenderer.sprite = Sprite.Create(deathLaserTex, new Rect(0, 0, deathLaserTex.width, deathLaserTex.height), new Vector2(0.5f, 0.5f));
        laserRenderer.sprite = Sprite.Create(laserTex, new Rect(0, 0, laserTex.width, laserTex.height), new Vector2(0.5f, 0.5f));
        Laser.transform.localScale = new Vector3(4, 2, 1);
        DeathLaser.transform.localScale = new Vector3(20, 2, 1);
        laserCollider = Laser.AddComponent<BoxCollider2D>();
        laserBody = Laser.AddComponent<Rigidbody2D>();
        deathLaserCollider = DeathLaser.AddComponent<BoxCollider2D>();
        deathLaserBody = DeathLaser.AddComponent<Rigidbody2D>();
        laserCollider.isTrigger = true;
        laserBody.isKinematic = true;
        deathLaserCollider.isTrigger = true;
        deathLaserBody.isKinematic = true;
        DeathLaser.transform.position = new Vector3(0, -10, 0);
        // Update moves DeathLaser from its first frame, while Laser stays here until the first
        // launch.
        Laser.transform.position = new Vector3(-50, 0, 0);
	}
    void OnGUI()
    {
        // The icon is a square one tenth of the screen width, centred horizontally, its top at one
        // twentieth of the height; on 1080x1920 that is 108 px at x 486, y 96.
        if (warning && swap)
            GUI.DrawTexture(new Rect(Screen.width / 2f - Screen.width / 10f / 2f, Screen.height / 20f, Screen.width / 10f, Screen.width / 10f), Resources.Load("Materials/warning") as Texture2D);
    }
	// Update is called once per frame
	void Update () {
        sweepTimer += Time.deltaTime;
        blinkTimer += Time.deltaTime;
        // deathLaserX moves 0.5 per frame, not per second: down while sweepTimer is at most 5 (5
        // included), up above 5, and the cycle restarts at 10.
        if (sweepTimer <= 5)
        {
            deathLaserX -= .5f;
        }
        if (sweepTimer > 5)
        {
            deathLaserX += .5f;
        }
        if (sweepTimer >= 10)
        {
            sweepTimer = 0;
        }
        // The horizontal position comes from deathLaserX, and the vertical position follows the best
        // height reached rather than the current height, so falling back never raises the laser.
        DeathLaser.transform.position = new Vector3(deathLaserX, movePlayer.HighestPoint - 60, 0);
        if (CreateAnchorPoint.lAncors.Count > 0)
        {
            // After a removal the next anchor shifts into slot i, so i-- keeps it from being
            // skipped.
            for (int i = 0; i < CreateAnchorPoint.lAncors.Count; i++)
            {
                Vector3 anchorPos = CreateAnchorPoint.lAncors[i].transform.position;
                if (anchorPos.y <= DeathLaser.transform.position.y)
                {
                    Destroy(CreateAnchorPoint.lAncors[i]);
                    CreateAnchorPoint.lAncors.Remove(CreateAnchorPoint.lAncors[i]);
                    i--;
                }
            }
        }
        if (!movePlayer.dead && timer == 0 && rnd.Next(0, 15) == 1)
        {
            AudioSource.PlayClipAtPoint(mLSound, new Vector3(0, 0, -500), 0.3f);
            warning = true;
            // Spawns 36 to 40 units below and -8 to 7 units to the side, then aims at this
            // object's position at spawn time; the upper bounds of Next are exclusive.
            Laser.transform.position = this.transform.position + new Vector3(rnd.Next(-8, 8), rnd.Next(-40,-35),transform.position.z);
            // Taken before Normalize so the direction uses the full offset; rot gives -2 to 2
            // degrees of spin per frame.
            laserDir = this.transform.position - Laser.transform.position;
            rot = rnd.Next(-2, 3);
            laserDir.Normalize();
        }
        // Laser flies 0.25 units per frame and spins only while laserDir is non-zero; timerLife
        // counts only that flight time.
        if(laserDir != new Vector3(0,0,0))
        {
            Laser.transform.Rotate(Vector3.forward, rot);
            Laser.transform.position += laserDir * .25f;
            timerLife += Time.deltaTime;
        }
        // Ends a flight after 10 s: clears the icon, zeroes laserDir so movement stops, and parks
        // Laser at x -200.
        if(timerLife > 10)
        {
            warning = false;
            laserDir = new Vector3(0, 0, 0);
            Laser.transform.position = new Vector3(-200, 0, 0);
            timerLife = 0;
        }
        if (blinkTimer > .25)
        {
            swap = !swap;
            blinkTimer = 0;
        }
        timer += Time.deltaTime;
        if (timer >= 5)
            timer = 0;
	}
}
