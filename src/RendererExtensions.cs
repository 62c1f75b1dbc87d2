using UnityEngine;

public static class RendererExtensions
{
	/// <summary>
	/// Whether the renderer's bounds overlap what the orthographic camera shows.
	/// </summary>
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		float height = camera.orthographicSize * 2;
		float width = height * camera.aspect;
		Vector3 centre = camera.transform.position;
		Bounds bounds = renderer.bounds;
		return bounds.max.x > centre.x - width * 0.5f && bounds.min.x < centre.x + width * 0.5f
			&& bounds.max.y > centre.y - height * 0.5f && bounds.min.y < centre.y + height * 0.5f;
	}
}
