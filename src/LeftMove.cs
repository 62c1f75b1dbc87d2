using UnityEngine;

public class LeftMove : MonoBehaviour {

	void Start () 
	{
		transform.localScale = new Vector3(-1,1,1);
	}

	void Update () 
	{
		// Each frame calls MoveTo toward y 4.5 over 6 seconds; on completion ResetPosition drops
		// it to y -3.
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
