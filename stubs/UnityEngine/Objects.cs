// A stand-in for Unity's engine, not the engine: objects, components and the few of their members that src/ calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal virtual bool alive => true;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => a is null || !a.alive ? b is null || !b.alive : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original) => Host.Copy(original, original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);

        public static void Destroy(GameObject obj, float t = 0) => Host.Destroy(obj, t);

        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Host.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        /// <summary>A prefab is kept out of the scene until Instantiate copies it.</summary>
        public GameObject(string name = "GameObject", bool prefab = false)
        {
            this.name = name;
            if (!prefab)
            {
                Host.scene.Add(this);
            }
        }

        internal override bool alive => !destroyed;

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && Host.scene.Contains(this))
            {
                Host.Send(behaviour, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool alive => gameObject.alive;

        internal Component Copy() => (Component)MemberwiseClone();

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Host.StartRoutine(this, routine);

        public void StopCoroutine(IEnumerator routine) => Host.routines.RemoveAll(r => r.routine == routine);

        public void StopAllCoroutines() => Host.routines.RemoveAll(r => r.owner == this);
    }

    /// <summary>Position and a rotation about z, the only axis the scripts turn about.</summary>
    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 up
        {
            get
            {
                var radians = rotation.angle * System.MathF.PI / 180;
                return new Vector3(-System.MathF.Sin(radians), System.MathF.Cos(radians), 0);
            }
        }

        public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(0, 0, rotation.angle + eulers.z);

        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        /// <summary>A force for one step of unit mass.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.deltaTime;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying;
    }

    public class HideInInspectorAttribute : System.Attribute
    {
    }

    public class TextAreaAttribute : System.Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines)
        {
        }
    }
}
