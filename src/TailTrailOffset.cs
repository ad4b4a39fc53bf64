/*
 * Moves this tail strand sideways on a sine of CreateTail.fX, phase-shifted by 4.2 radians, while
 * the player lives and the tail option is on. Each frame it also drops a half-scale
 * tail_<colorPath> sprite carrying suicide. Otherwise it parks at local x 30.
 */
using UnityEngine;

public class TailTrailOffset : MonoBehaviour {

    /// <summary>
    /// Chosen by movePlayer.ChangeTailColors and restored by movePlayer.Reset.
    /// </summary>
    public static string colorPath = "22";
	// Use this for initialization
	void Start () {
	
	}

    // Update is called once per frame
    void Update()
    {
        if (!movePlayer.dead && OptionsMenu.Tail)
        {
            // Sin/2.5 swings the strand up to 0.4 local units; the dropped sprite adds only up to
            // 0.02, and its pivot is its top-right corner.
            transform.localPosition = new Vector3(Mathf.Sin(CreateTail.fX + 4.2f) / 2.5f, 0, 0);
            Texture2D tex = Resources.Load("Materials/tail_" + colorPath) as Texture2D;
            GameObject cosTail = new GameObject();
            cosTail.AddComponent<SpriteRenderer>();
            cosTail.transform.position = transform.position + new Vector3(Mathf.Sin(CreateTail.fX + 4.2f) / 50, 0, 0);
            SpriteRenderer spr = cosTail.GetComponent<SpriteRenderer>();
            spr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(1, 1));
            cosTail.AddComponent<suicide>();
            cosTail.transform.localScale = new Vector3(.5f, .5f, .5f);
        } else
        {
            // Raus aus der welt!
            transform.localPosition = new Vector3(30, 0, 0);
        }
    }
}
