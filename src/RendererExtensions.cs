using UnityEngine;

public static class RendererExtensions
{
	/// <summary>
	/// Whether the renderer's bounds overlap what the orthographic camera shows.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Rect view = MApplication.viewArea (camera);
		Bounds bounds = renderer.bounds;
		return bounds.max.x > view.x && bounds.min.x < view.x + view.width
			&& bounds.max.y > view.y && bounds.min.y < view.y + view.height;
	}
}
