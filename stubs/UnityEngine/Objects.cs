// Stand-in for the Unity engine (Unity can't run here): game objects, their components and transforms.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the object and its components with their field values; the copy starts afresh.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in original.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                {
                    script.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];
        public bool activeInHierarchy => inScene && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name) : this(name, true)
        {
        }

        // A prefab is an object kept out of the scene, to be copied by Instantiate.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        GameObject(string name, bool inScene)
        {
            this.name = name;
            AddComponent<Transform>();
            if (inScene)
            {
                Engine.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>())
            {
                received |= Engine.Call(script, methodName);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name) => Engine.Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Active().Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponent<T>() ?? transform.children.Where(c => c.gameObject.activeInHierarchy)
                .Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        // Only activity follows the parent here: positions are all in world space.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);

        // Points the Z axis at the target, with no roll about it.
        public void LookAt(Transform target)
        {
            Vector3 f = (target.position - position).normalized;
            if (f.magnitude > 0)
            {
                double x = -System.Math.Asin(System.Math.Clamp(f.y, -1, 1)), y = System.Math.Atan2(f.x, f.z);
                rotation = Quaternion.Euler((float)(x * 180 / System.Math.PI), (float)(y * 180 / System.Math.PI), 0);
            }
        }
    }

    // A sphere about the object's position.
    public class Collider : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class CharacterController : Behaviour
    {
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Material : Object
    {
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    // Screen points fall on a 60 degree vertical field of view, (0, 0) at the bottom left.
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Ray ScreenPointToRay(Vector3 pos)
        {
            float scale = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360) / (Screen.height / 2f);
            Vector3 local = new Vector3((pos.x - Screen.width / 2f) * scale, (pos.y - Screen.height / 2f) * scale, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
