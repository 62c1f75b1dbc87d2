using UnityEngine;

/// <summary>
/// Base of a screen's script. Start builds the screen through InitGui; each update, Escape calls
/// OnBackClick and a change of the screen size calls OnResize.
/// </summary>
public class MScene : MonoBehaviour
{
	public GameObject back;

	int screenWidth, screenHeight;

	void Awake()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;
	}

	void Start()
	{
		InitGui ();
	}

	void Update()
	{
		OnUpdate ();
	}

	protected virtual void OnUpdate()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
			OnBackClick ();

		if (Screen.width != screenWidth || Screen.height != screenHeight)
		{
			screenWidth = Screen.width;
			screenHeight = Screen.height;
			OnResize ();
		}
	}

	protected virtual void InitGui()
	{
	}

	protected virtual void OnResize()
	{
	}

	protected virtual void OnBackClick()
	{
	}

	/// <summary>
	/// The button on the active object of that name, anywhere in the scene.
	/// </summary>
	public MButton getButton(string name)
	{
		return GameObject.Find (name).GetComponent<MButton> ();
	}

	public MSound getSound(string name)
	{
		return GameObject.Find (name).GetComponent<MSound> ();
	}
}
