using UnityEngine;

namespace Midelio
{
    /// <summary>
    /// One live instance per type: the one in the scene, else one made on a new object.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance {
            get {
                if (_instance == null) {
                    _instance = FindObjectOfType<T>();
                }
                if (_instance == null) {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }

        public virtual void Awake() {
            _instance = this as T;
        }
    }
}
