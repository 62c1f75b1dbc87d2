// Stand-in for the Unity engine: the object model that the game's scripts call (objects, components,
// game objects and transforms). Engine.cs runs the messages, frames and timers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Unlike Unity, this stub only takes a GameObject, since any other Object fails the cast.
        /// It also ignores the rotation argument, so the copy keeps the original's angles.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Clone(null);
            copy.transform.position = position;
            Engine.Enable(Engine.Live(copy));
            return copy;
        }

        /// <summary>
        /// Destruction happens at once here, while Unity defers it to the end of the frame. A
        /// destroyed component also gets no OnDestroy here, which Unity would send.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.DestroyTree();
                return;
            }
            Component component = (Component)obj;
            component.destroyed = true;
            component.gameObject.components.Remove(component);
        }
    }

    public class Component : Object
    {
        internal bool destroyed;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Collider2D collider2D { get { return gameObject.collider2D; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public bool active
        {
            get { return gameObject.active; }
            set { gameObject.active = value; }
        }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }

        internal virtual Component CloneTo(GameObject owner)
        {
            // A shallow copy: fields that point at objects inside the copied tree still point at
            // the originals, whereas Unity's Instantiate redirects them to the matching copies.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

        internal override Component CloneTo(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneTo(owner);
            copy.awake = copy.started = false;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, destroyed;
        public string tag = "Untagged";

        public Transform transform { get; private set; }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        /// <summary>
        /// Activating sends Awake (the first time) and OnEnable to the scripts that come alive;
        /// deactivating sends them OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            List<MonoBehaviour> before = Engine.Live(this);
            activeSelf = value;
            if (value)
                Engine.Enable(Engine.Live(this));
            else
                foreach (MonoBehaviour behaviour in before)
                    if (behaviour.awake)
                        Engine.Send(behaviour, "OnDisable");
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
                if (type.IsInstanceOfType(component))
                    return component;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component { return (T)GetComponentInChildren(typeof(T)); }

        public Component GetComponentInChildren(Type type)
        {
            Component found = GetComponent(type);
            for (int i = 0; found == null && i < transform.childCount; i++)
                found = transform.GetChild(i).gameObject.GetComponentInChildren(type);
            return found;
        }

        /// <summary>
        /// Unity calls Awake and OnEnable on a new script of an active object during AddComponent;
        /// this stub sends nothing here.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour)
                    Engine.Send((MonoBehaviour)component, methodName);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in Engine.objects)
                if (gameObject.name == name && gameObject.activeInHierarchy)
                    return gameObject;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject gameObject in Engine.objects)
                if (gameObject.tag == tag && gameObject.activeInHierarchy)
                    return gameObject;
            return null;
        }

        internal GameObject Clone(Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? name + "(Clone)" : name);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.eulerAngles = transform.eulerAngles;
            foreach (Component component in components)
                if (component != transform)
                    copy.components.Add(component.CloneTo(copy));
            for (int i = 0; i < transform.childCount; i++)
                transform.GetChild(i).gameObject.Clone(copy.transform);
            return copy;
        }

        internal void DestroyTree()
        {
            for (int i = transform.childCount - 1; i >= 0; i--)
                transform.GetChild(i).gameObject.DestroyTree();
            foreach (Component component in components)
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.awake)
                    Engine.Send(behaviour, "OnDestroy");
            }
            destroyed = true;
            transform.parent = null;
            Engine.objects.Remove(this);
        }
    }

    /// <summary>
    /// Position follows the parent's position; scale and rotation are the object's own.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // Parent scale and rotation are ignored here, unlike Unity, where world position
            // passes through the parent's full transform.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>
        /// Unity moves and turns along the object's own axes by default; this stub adds straight to
        /// the local position and to the Euler angles.
        /// </summary>
        public void Translate(Vector3 translation) { localPosition += translation; }

        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
    }
}
