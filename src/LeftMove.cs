using UnityEngine;

public class LeftMove : MonoBehaviour {

	void Start () 
	{
		transform.localScale = new Vector3(-1,1,1);
	}

	void Update () 
	{
		// When no tween runs, MoveTo heads for y 4.5 over 6 seconds; on completion ResetPosition
		// drops it to y -3 and the next frame starts the climb again.
		if (GetComponent<iTween>() == null)
			MoveUp();
	}

	void MoveUp () 
	{
		float ax = transform.position.x;
		float az  = transform.position.z;

		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(ax,4.5f,az), "time", 6f,"oncomplete","ResetPosition"));
	}

	void ResetPosition()
	{
		float ax = transform.position.x;
		float az  = transform.position.z;
		transform.position = new Vector3(ax,-3f,az);
	}
}
