using UnityEngine;

/// <summary>
/// Base of the UI pieces.
/// </summary>
public class MUIComponent : MonoBehaviour
{
	/// <summary>
	/// Shows the first count children whose name starts with "Star" and hides the other stars.
	/// </summary>
	protected void showStars(int count)
	{
		int star = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject child = transform.GetChild (i).gameObject;
			if (child.name.StartsWith ("Star"))
			{
				child.SetActive (star < count);
				star++;
			}
		}
	}
}
