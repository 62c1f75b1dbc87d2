/*
 * Scrolls a background piece upward by a fixed step every frame and, once it has risen far enough,
 * moves it under the Back piece so the pieces loop.
 */
using UnityEngine;

public class BackMove : MonoBehaviour {
		
	// Use this for initialization
	void Start () {

				if (this.gameObject.name == "Back") {
						transform.position = new Vector3 (MApplication.instance.worldViewArea.xMin-0.5f, MApplication.instance.worldViewArea.yMax, 0);
				} else {
						// A piece not named Back starts one sprite height lower, directly beneath
						// the Back piece.
						transform.position = new Vector3 (MApplication.instance.worldViewArea.xMin-0.5f, MApplication.instance.worldViewArea.yMax - GetComponent<MSprite>().height, 0);
				} 
	}

		public GameObject Back;
		float bottom;
	
	// Update is called once per frame
	void Update () {
				bottom = this.renderer.bounds.min.y;
				if (bottom > (MApplication.instance.worldViewArea.height/2)) {
						// Jumps to the Back piece's bottom edge, so the strip continues below it.
						transform.position = new Vector3 (MApplication.instance.worldViewArea.xMin-0.5f, Back.renderer.bounds.min.y, 0);
				}

				transform.position += new Vector3 (0, 0.02f, 0);
	}

}
