/*
 * Centres this sprite at the origin and scales it so it covers the main camera's orthographic
 * view, stretching x and y independently.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuBackground : UnityEngine.MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        transform.position = new Vector3(0, 0, 0);
        ResizeSpriteToScreen();
    }

    // Update is called once per frame
    private void Update()
    {

    }

    void ResizeSpriteToScreen()
    {
        var sr = GetComponent<SpriteRenderer>();
        if (sr == null) return;

        transform.localScale = new Vector3(1, 1, 1);

        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;
        
        // Example: orthographic size 5 gives a 10-unit tall view; at 1080×1920 that is 5.625 wide,
        // so a 2×1 sprite gets scale (2.81, 10).
        var worldScreenHeight = Camera.main.orthographicSize * 2.0;
        var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;
        transform.localScale = new Vector3((float)worldScreenWidth / width, (float)worldScreenHeight / height, 1);
    }
}
