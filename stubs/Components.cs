// Stand-in for the Unity engine: the components that the game's scripts call. Nothing is drawn,
// played or simulated; each keeps what the scripts set, and bounds come from sizes and scales.
namespace UnityEngine
{
    public class Material : Object { }

    public class PhysicsMaterial2D : Object { }

    /// <summary>A blank placeholder for a picture: a name and a size in world units.</summary>
    public class Sprite : Object
    {
        public Vector2 size;
    }

    public class Renderer : Component
    {
        /// <summary>The drawn size at scale 1 of a renderer that shows no sprite, such as a text.</summary>
        public Vector2 size;
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public Material material;

        /// <summary>Centred on the position; the drawn size times the local scale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector2 drawn = drawnSize;
                Vector3 scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(drawn.x * Mathf.Abs(scale.x), drawn.y * Mathf.Abs(scale.y), 0));
            }
        }

        internal virtual Vector2 drawnSize { get { return size; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);

        internal override Vector2 drawnSize { get { return sprite != null ? sprite.size : size; } }
    }

    public class LineRenderer : Renderer
    {
        public bool useWorldSpace = true;
        public Vector3[] positions = new Vector3[0];
        public Color startColor, endColor;
        public float startWidth, endWidth;

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Collider2D : Behaviour
    {
        /// <summary>Whether the world point lies in the object's rendered bounds.</summary>
        public bool OverlapPoint(Vector2 point)
        {
            Renderer shown = renderer;
            if (shown == null)
                return false;
            Bounds area = shown.bounds;
            return point.x >= area.min.x && point.x <= area.max.x && point.y >= area.min.y && point.y <= area.max.y;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public PhysicsMaterial2D sharedMaterial;
    }

    public class EdgeCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    /// <summary>An orthographic camera whose aspect is the screen's.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in Engine.objects)
                    if (gameObject.tag == "MainCamera" && gameObject.activeInHierarchy && gameObject.GetComponent<Camera>() != null)
                        return gameObject.GetComponent<Camera>();
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = orthographicSize * 2;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * height * aspect,
                centre.y + (position.y / Screen.height - 0.5f) * height, centre.z + position.z);
        }
    }
}
