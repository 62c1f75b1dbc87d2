using UnityEngine;

/// <summary>
/// A text on screen, shown by the TextMesh on the same object.
/// </summary>
public class MLabel : MUIComponent
{
	public string text
	{
		get { return GetComponent<TextMesh> ().text; }
		set { GetComponent<TextMesh> ().text = value; }
	}
}
