/*
 * Each frame while the player lives and the tail option is on, it sways this segment sideways and
 * spawns a fading trail sprite; otherwise it moves the segment away to x 30.
 */
using UnityEngine;

public class TailSegment : MonoBehaviour {
	
	
	
	static public string colorPath="24";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if ((movePlayer.dead == false)&&(OptionsMenu.Tail)){
			// Dividing the sine by 2.5 keeps the sway within ±0.4 local units.
			transform.localPosition = new Vector3(Mathf.Sin(CreateTail.fX +2.1f)/2.5f,0f,0f);
			Texture2D partcl = Resources.Load ("Materials/tail_"+colorPath) as Texture2D;
			GameObject tileclone = new GameObject();
			tileclone.AddComponent<SpriteRenderer>();
			tileclone.transform.position = transform.position+new Vector3(Mathf.Sin(CreateTail.fX +2.1f)/50,0,0);
			SpriteRenderer sr = tileclone.GetComponent<SpriteRenderer>();
			sr.sprite = Sprite.Create(partcl,new Rect(0,0,partcl.width,partcl.height),new Vector2(0,0));
			// The suicide component fades this clone and then destroys it.
			tileclone.AddComponent<suicide>();
			tileclone.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		} else {
			transform.localPosition = new Vector3(30f,0f,0f);
		}
	}
	
	
	
}
