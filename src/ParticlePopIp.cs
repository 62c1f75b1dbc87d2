/*
 * Sets the popup sorting layer on its own renderer, with order 15, when there are no children, or
 * else on every child's renderer, with order 10.
 */
using UnityEngine;

public class ParticlePopIp : MonoBehaviour {
	
	private int childs;
	// Use this for initialization
	 void Start () 
	{
		// The child count is read once here, so children added later are not covered.
		childs = transform.childCount;
		SetOrderLayer();
	}
	
	void SetOrderLayer()
	{
		if (transform.childCount == 0) 
		{
			gameObject.transform.renderer.sortingLayerName = "popup";
			gameObject.transform.renderer.sortingOrder = 15;
		}

		for (int i = 0; i < childs; i++) 
		{
			transform.GetChild(i).renderer.sortingOrder = 10;
			transform.GetChild(i).renderer.sortingLayerName = "popup";
		}
	}

	void Update () 
	{
	}
}
