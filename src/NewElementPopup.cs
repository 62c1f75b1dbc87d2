/*
 * Popup announcing a new element. Callers run init, which places the back, text, name and element
 * sprite on the popup sorting layer and scales the back sprite to fit the view.
 */
using UnityEngine;

public class NewElementPopup : MPopup {

	public MUIComponent textLabel;
	public MSprite element;
	public MLabel elementName;

	public void init()
	{
		InitGui ();
	}

	protected override void InitGui ()
	{
		base.InitGui ();

		back.renderer.sortingLayerName = "popup";
		textLabel.renderer.sortingLayerName = back.renderer.sortingLayerName;
		textLabel.renderer.sortingOrder = back.renderer.sortingOrder + 1;
		elementName.renderer.sortingLayerName = "popup";
		elementName.renderer.sortingOrder = back.renderer.sortingOrder + 1;
		element.renderer.sortingLayerName = "popup";

		MSprite sprite = back.GetComponent<MSprite>();
		sprite.scaleY = sprite.scaleX = 1.0f;
		// Scale is reset to 1 before width and height are read. For example, a 10 by 6 view and a
		// 4 by 3 sprite give min(2.5, 2) × 0.5 = 1.
		sprite.scaleY = sprite.scaleX = Mathf.Min (MApplication.instance.worldViewArea.width / sprite.width, MApplication.instance.worldViewArea.height / sprite.height) * 0.5f;
		
		Vector3 pos = transform.position;
		pos.x = 0.2f;
		pos.y = 0.5f;
		transform.position = pos;

		sprite.alpha = 1f;
	}

}
