// Stand-in for the Unity engine (UnityEngine): its object model. Objects, components and the
// hierarchy live in memory; EngineHost sends the messages and runs the frames. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
#pragma warning disable 660, 661
    /// <summary>
    /// Destroying anything that is not a GameObject does nothing in this stub. Unity's Destroy also
    /// removes a component that is passed to it.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool _destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a._destroyed;
            bool bNull = ReferenceEquals(b, null) || b._destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)EngineHost.Instantiate(original);
        }

        public static void Destroy(Object obj)
        {
            var go = obj as GameObject;
            if (go != null) EngineHost.Destroy(go);
        }

        /// <summary>
        /// A component passed here throws an InvalidCastException in this stub. Unity accepts a
        /// component and keeps its GameObject across loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target)._kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in EngineHost.Live())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go._components)
                {
                    if (c is T found) return found;
                }
            }
            return null;
        }
    }
#pragma warning restore 660, 661

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool _activeSelf = true;
        internal bool _asset;
        internal bool _kept;
        internal readonly List<Component> _components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            _components.Add(transform);
            EngineHost.Register(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return _activeSelf; } }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            EngineHost.SetActive(this, value);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)EngineHost.Attach(this, typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (var c in _components)
            {
                if (c is T found) return found;
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            foreach (var go in EngineHost.Hierarchy(this))
            {
                var found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method on every script of this object that has it; none having it is no error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in _components.ToArray())
            {
                if (_destroyed) return;
                EngineHost.Send(c, methodName, value);
            }
        }

        /// <summary>
        /// An undefined tag gives null here, and an empty array from FindGameObjectsWithTag. Unity
        /// throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            var all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (var go in EngineHost.Live())
            {
                if (go.activeInHierarchy && go.tag == tag) found.Add(go);
            }
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        internal bool _awoken;
        internal bool _started;
        internal bool _on;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            EngineHost.Invoke(this, methodName, time);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            EngineHost.StartCoroutine(this, routine);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 forward = new Vector3(0, 0, 1);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent._children.Remove(this);
                _parent = value;
                if (value != null) value._children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void LookAt(Transform target)
        {
            forward = (target.position - position).normalized;
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
        public readonly int width;
        public readonly int height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
