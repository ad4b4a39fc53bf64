using UnityEngine;

/// <summary>
/// Sine tail strand, phase 0; it pairs with TailTrailOffset, and each strand drops a fading
/// sprite every frame.
/// </summary>
public class TailTrailSine : MonoBehaviour {
    public static string colorPath = "23";
    private GameObject Go;
    int iCount;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update()
    {
        if (!movePlayer.dead && OptionsMenu.Tail)
        {
            // Swings up to ±0.4 units around the parent.
            transform.localPosition = new Vector3(Mathf.Sin(CreateTail.fX) / 2.5f, 0, 0);
            Texture2D tex = Resources.Load("Materials/tail_" + colorPath) as Texture2D;
            GameObject sinTail = new GameObject();
            sinTail.AddComponent<SpriteRenderer>();
            // The dropped sprite is nudged a further ±0.02 units by the same sine, and its pivot
            // at (1, 1) anchors it at its top-right corner.
            sinTail.transform.position = transform.position + new Vector3(Mathf.Sin(CreateTail.fX) / 50, 0, 0);
            SpriteRenderer spr = sinTail.GetComponent<SpriteRenderer>();
            spr.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(1, 1));
            sinTail.AddComponent<suicide>();
            sinTail.transform.localScale = new Vector3(.5f, .5f, .5f);
        }
        else
        {
            // Raus aus der welt!
            transform.localPosition = new Vector3(30, 0, 0);
            
        }
    }
}
