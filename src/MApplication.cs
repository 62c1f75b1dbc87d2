using UnityEngine;

/// <summary>
/// State shared by every scene: the profile, the pause flag and the level being played.
/// </summary>
public class MApplication
{
	public static MApplication instance = new MApplication();

	public BaseProfile profile = new BaseProfile();
	public bool pause;
	public int currentLevel;

	/// <summary>
	/// The world rectangle that Camera.main shows, read from the camera each time it is asked.
	/// </summary>
	public Rect worldViewArea
	{
		get { return viewArea (Camera.main); }
	}

	/// <summary>
	/// The world rectangle that an orthographic camera shows.
	/// </summary>
	public static Rect viewArea(Camera cam)
	{
		float height = cam.orthographicSize * 2;
		float width = height * cam.aspect;
		return new Rect (cam.transform.position.x - width * 0.5f, cam.transform.position.y - height * 0.5f, width, height);
	}
}
