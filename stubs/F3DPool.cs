// Stand-in for F3DPool, the effects pool plug-in: hands out copies of a prefab and takes them back,
// reusing a despawned copy before it makes a new one.
using System.Collections.Generic;
using UnityEngine;

public class F3DPool : MonoBehaviour
{
    private static F3DPool _instance;
    private readonly Dictionary<Transform, Transform> _prefabOf = new Dictionary<Transform, Transform>();
    private readonly Dictionary<Transform, Stack<Transform>> _despawned = new Dictionary<Transform, Stack<Transform>>();

    public static F3DPool instance
    {
        get
        {
            if (_instance == null) _instance = new GameObject("F3DPool").AddComponent<F3DPool>();
            return _instance;
        }
    }

    public Transform Spawn(Transform prefab, Vector3 position)
    {
        Stack<Transform> despawned;
        if (_despawned.TryGetValue(prefab, out despawned))
        {
            while (despawned.Count > 0)
            {
                var copy = despawned.Pop();
                if (copy == null) continue;
                copy.position = position;
                copy.gameObject.SetActive(true);
                return copy;
            }
        }
        var made = Instantiate(prefab);
        made.position = position;
        _prefabOf[made] = prefab;
        return made;
    }

    public void Despawn(Transform copy)
    {
        copy.gameObject.SetActive(false);
        var prefab = _prefabOf[copy];
        if (!_despawned.ContainsKey(prefab)) _despawned[prefab] = new Stack<Transform>();
        _despawned[prefab].Push(copy);
    }
}
