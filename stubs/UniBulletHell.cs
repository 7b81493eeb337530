// Stand-in for Uni Bullet Hell's singleton base and object pool.
using System.Collections.Generic;
using UnityEngine;

public class UbhSingletonMonoBehavior<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    // The T in the scene, made when there is none.
    public static T Instance => FindObjectOfType<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
}

public class UbhObjectPool : UbhSingletonMonoBehavior<UbhObjectPool>
{
    readonly List<GameObject> released = new List<GameObject>();

    // Deactivates the object and keeps it for reuse, or destroys it.
    public void ReleaseGameObject(GameObject go, bool destroy = false)
    {
        if (destroy)
        {
            Destroy(go);
            return;
        }
        go.SetActive(false);
        released.Add(go);
    }
}
