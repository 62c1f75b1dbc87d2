/*
 * Scrolls the object sideways at the player's horizontal speed, and can carry the BackCamera along
 * with it. When looping is on, Start gathers the rendered children and sorts them left to right.
 * It scales them all to the factor that lets the first one cover the world view area, centres the
 * first one, and chains the rest edge to edge after it. Update then moves each part that leaves
 * the BackCamera's view to just past the last part. This rotates the list, so its order stays left
 * to right.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class ScrollingScript : MonoBehaviour
{
		public Vector2 speed = new Vector2 (10, 10);
		public Vector2 direction = new Vector2 (0, 1);
		public bool isLinkedToCamera = false;
		public bool isLooping = false;
		/// <summary>
		/// Only set when isLooping is true, and read by Update only in that case. The first entry
		/// is the leftmost part.
		/// </summary>
		private List<Transform> backgroundPart;
	
		// Use this for initialization
		public virtual void Start ()
		{
				if (isLooping) {
						backgroundPart = new List<Transform> ();
			
						for (int i = 0; i < transform.childCount; i++) {
								Transform child = transform.GetChild (i);
				
								if (child.renderer != null) {
										backgroundPart.Add (child);
								}
						}
			
						backgroundPart = (from t in backgroundPart
			                  orderby t.position.x
			                  select t).ToList ();

						// Needs at least one rendered child, and that child must carry an MSprite.
						MSprite firstSprite = backgroundPart [0].GetComponent<MSprite> ();
						firstSprite.scaleY = firstSprite.scaleX = 1f;
						// The scale is set to 1 before width and height are read. The larger ratio
						// is kept so both sides of the view are covered: for a 20x10 view and a
						// 10x10 sprite, max(2, 1) gives a scale of 2.
						firstSprite.scaleY = firstSprite.scaleX = Mathf.Max (MApplication.instance.worldViewArea.width / firstSprite.width, MApplication.instance.worldViewArea.height / firstSprite.height);
						firstSprite.x = MApplication.instance.worldViewArea.x + MApplication.instance.worldViewArea.width * 0.5f;
						firstSprite.y = MApplication.instance.worldViewArea.y + MApplication.instance.worldViewArea.height * 0.5f;

						firstSprite.alpha = 1;

			for (int i = 0; i < backgroundPart.Count; i++) {
				MSprite partSprite = backgroundPart [i].GetComponent<MSprite> ();
				float scale = firstSprite.scaleX;
				partSprite.scaleY = scale;
				partSprite.scaleX = scale;
			}	


						// Each part's left side is placed at the previous part's x plus its
						// rendered width, and every part takes the first part's z.
						for (int i = 0; i < backgroundPart.Count - 1; i++) {
								Transform currentChild = backgroundPart [i];
				
								Vector3 position = currentChild.transform.position;
				
								var size = currentChild.renderer.bounds.max - currentChild.renderer.bounds.min;
				
								backgroundPart [i + 1].position = new Vector3 (
				position.x + size.x,
				currentChild.position.y,
				backgroundPart[0].position.z);
						}

				}
		}
	
		// Update is called once per frame
		public virtual void Update ()
		{
				// The value set in the inspector is overwritten every frame. Its y is always 0, so
				// direction.y has no effect.
				speed = new Vector2 (Mathf.Abs(GameObject.FindGameObjectWithTag ("Player").rigidbody2D.velocity.x), 0);
				// Движение
				Vector3 movement = new Vector3 (
			speed.x * direction.x,
			speed.y * direction.y,
			0);
		movement *= Time.deltaTime;
				transform.Translate (movement);
				if (isLinkedToCamera) {
						GameObject.Find ("BackCamera").GetComponent<Camera> ().transform.Translate (movement);
				}
	
				if (isLooping) {
						Transform firstChild = backgroundPart.FirstOrDefault ();
			
						if (firstChild != null) {
								// Recycling the leftmost part to the right end keeps the strip
								// continuous without creating new objects.
								if (!firstChild.renderer.IsVisibleFrom (GameObject.Find ("BackCamera").GetComponent<Camera> ())) {
										Transform lastChild = backgroundPart.LastOrDefault ();
					
										Vector3 lastPosition = lastChild.transform.position;
										Vector3 lastSize = (lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);
					
										firstChild.position = new Vector3 (lastPosition.x + lastSize.x, firstChild.position.y, backgroundPart[1].position.z);
				
										backgroundPart.Remove (firstChild);
										backgroundPart.Add (firstChild);
								}
						}
				}
		}
}
