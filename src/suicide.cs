using UnityEngine;

public class suicide : MonoBehaviour {
	
	public static float maxlive;
	public static float fade;
	private float life;
	private Color alphaFadedColor;
	
	// Use this for initialization
	void Start () {
		maxlive = 0.35f;
		fade = 0.05f;
		life = 0.0f;
		alphaFadedColor = Color.white;
	
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha drops 0.05 per frame whatever the frame time, so the sprite goes fully clear after
		// 20 frames.
		alphaFadedColor.a -= fade;
		gameObject.GetComponent<SpriteRenderer>().color = alphaFadedColor;
		
		// Lifetime counts real seconds: a sprite lives about 0.35 s.
		if(life >= maxlive){
			Destroy(gameObject);
		}
		life += Time.deltaTime;
	}
}
