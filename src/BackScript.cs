/*
 * Fits a background sprite to the visible world area on Awake, then rescales the linked objects to
 * match.
 */
using UnityEngine;

public class BackScript : MonoBehaviour {
		private bool flag;

	void Awake () {
			float viewWidth = MApplication.instance.worldViewArea.width;
			
			// Ratio that makes the renderer as wide as the view; for example, a view 10 wide over
			// bounds 5 wide gives 2, applied to both x and y.
			float scale = viewWidth/this.renderer.bounds.size.x;
			transform.localScale = new Vector3 (transform.localScale.x * scale, transform.localScale.y * scale, 0);
				
			backSprite = GetComponent<MSprite> ();
			// Resets to 1 so that width and height below are unscaled sizes.
			backSprite.scaleX = backSprite.scaleY = 1.0f;
			// The larger ratio lets the sprite cover the whole area and crop the other axis; for
			// example, a 10x6 view over a 5x5 sprite picks 2, not 1.2.
			float maxScale = Mathf.Max (MApplication.instance.worldViewArea.width / backSprite.width, MApplication.instance.worldViewArea.height / backSprite.height);
						backSprite.scaleX = maxScale;
				backSprite.scaleY = maxScale;
				backSprite.x = MApplication.instance.worldViewArea.x + MApplication.instance.worldViewArea.width * 0.5f;
				backSprite.y = MApplication.instance.worldViewArea.y + MApplication.instance.worldViewArea.height * 0.5f;
			backSprite.alpha = alpha;
		if (scaleObjects != null && scaleObjects.Length > 0){
			foreach (GameObject go in scaleObjects){
				// Each object is multiplied by this object's current x scale.
				go.transform.localScale *= gameObject.transform.localScale.x;
			}
			
		}
	}

	MSprite backSprite;
	public GameObject[] scaleObjects;
		
		
	// Update is called once per frame
	void Update () {
	
	}

		public bool flagPodlojka;
		public float alpha = 1;
}
