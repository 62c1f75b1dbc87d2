/*
 * Exposes the object's Transform and SpriteRenderer as flat properties. Each setter rebuilds the
 * whole vector or colour and changes one part, because position, localScale and color are struct
 * properties whose copies can't be edited in place. x and y are world coordinates, and width and
 * height are rendered sizes that include scale.
 */
using UnityEngine;

/// <summary>
/// A sprite on screen: its rendered size, its scale, its position and its alpha.
/// </summary>
public class MSprite : MUIComponent
{
	/// <summary>
	/// A world size: a 2-unit sprite at scale 0.5 gives width 1.
	/// </summary>
	public float width { get { return renderer.bounds.size.x; } }
	public float height { get { return renderer.bounds.size.y; } }

	public float scaleX
	{
		get { return transform.localScale.x; }
		set { transform.localScale = new Vector3 (value, transform.localScale.y, transform.localScale.z); }
	}

	public float scaleY
	{
		get { return transform.localScale.y; }
		set { transform.localScale = new Vector3 (transform.localScale.x, value, transform.localScale.z); }
	}

	public float x
	{
		get { return transform.position.x; }
		set { transform.position = new Vector3 (value, transform.position.y, transform.position.z); }
	}

	public float y
	{
		get { return transform.position.y; }
		set { transform.position = new Vector3 (transform.position.x, value, transform.position.z); }
	}

	public float alpha
	{
		get { return GetComponent<SpriteRenderer> ().color.a; }
		set
		{
			SpriteRenderer sprite = GetComponent<SpriteRenderer> ();
			Color color = sprite.color;
			color.a = value;
			sprite.color = color;
		}
	}
}
