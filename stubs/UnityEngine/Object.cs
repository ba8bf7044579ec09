// Stand-in for the Unity engine, not Unity itself: objects, components, scripts and transforms,
// with only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only null tests false here, since nothing is ever destroyed; in Unity a destroyed object
        /// also tests false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        public override string ToString() => GetType().Name;
    }

    /// <summary>
    /// Made in the loaded scene. It counts as active only when it and every parent are.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public IEnumerable<Component> Components => components;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes; unlike Unity, no OnEnable or OnDisable runs.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// The whole name must match, unlike Unity, where a name containing '/' is followed as a
        /// path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake is not run when a component is added, unlike Unity, which calls it at once on
            // an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public Animation animation => GetComponent<Animation>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// A game script: the frame loop calls its Start, Update and OnTriggerEnter by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, at = Engine.now + time, rate = repeatRate });

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Local pose under its parent. Position and rotation are the world pose; moving the parent
    /// carries the children. Scale only sizes the object's own box.
    /// </summary>
    public class Transform : Component
    {
        Transform up;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Setting it keeps the world pose.
        /// </summary>
        public Transform parent
        {
            get => up;
            set
            {
                var p = position;
                var r = rotation;
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => up ? up.position + up.rotation * localPosition : localPosition;
            set => localPosition = up ? Quaternion.Inverse(up.rotation) * (value - up.position) : value;
        }

        public Quaternion rotation
        {
            get => up ? up.rotation * localRotation : localRotation;
            set => localRotation = up ? Quaternion.Inverse(up.rotation) * value : value;
        }

        public Transform GetChild(int index) => children[index];

        public int GetChildCount() => children.Count;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);

        public override string ToString() => $"position {position} rotation {rotation.eulerAngles} scale {localScale}";
    }
}
