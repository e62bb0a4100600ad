// Stand-in for the Unity engine's objects and components (UnityEngine): scene objects, their
// components and the script base class, with the members that the scripts in src/ and the host call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // False for null and for a destroyed object, as the scripts' `if(m_Car)` expects.
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

        // The object goes at the end of the frame.
        public static void Destroy(Object o) => Engine.destroyQueue.Add(o);

        // Copies a prefab, or an object of the scene, with its components into the scene.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component clone = (Component)c.MemberwiseClone();
                    clone.gameObject = copy;
                    if (clone is MonoBehaviour b)
                        b.awake = b.started = false;
                    copy.components.Add(clone);
                }
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        // A new object joins the scene being built; a prefab is made with inScene false.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene)
                Engine.objects.Add(this);
        }

        public Rigidbody rigidbody => GetComponent(typeof(Rigidbody)) as Rigidbody;
        public bool activeSelf => active;
        public void SetActive(bool value) => active = value;
        public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
        public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the named message on each script of this object, as a collision does.
        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in GetComponents(typeof(MonoBehaviour)))
                Engine.Call((MonoBehaviour)c, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.Find(g => g.active && g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(g => g.active && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public Light light => GetComponent(typeof(Light)) as Light;
        public string tag => gameObject.tag;
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
    }

    public class MonoBehaviour : Component
    {
        internal bool awake, started;
        public static void print(object message) => Console.WriteLine(message);
        public void StartCoroutine_Auto(IEnumerator routine) => Engine.Advance(this, routine);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;

        // Only ForceMode.VelocityChange is used: the force is added to the velocity as it is.
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Light : Component
    {
        public LightShadows shadows;
    }

    public class GUIText : Component
    {
        public string text;
    }

    // A screen image placed by its transform position (a fraction of the screen) plus a pixel inset.
    public class GUITexture : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Rect pixelInset;

        public bool HitTest(Vector2 screenPosition) => new Rect(transform.position.x * Screen.width + pixelInset.x,
            transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public Collision(GameObject other) { gameObject = other; }
        public Transform transform => gameObject.transform;
    }

    public enum LightShadows { None, Hard, Soft }
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
}
