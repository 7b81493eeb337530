using UnityEngine;

public class Singleton<Instance> : MonoBehaviour where Instance : Singleton<Instance>
{


    public static Instance instance;

    public bool isPersistant;

    public virtual void Awake()
    {

        // The persistent copy is the first instance; later ones are destroyed but still marked
        // DontDestroyOnLoad.
        if (isPersistant)
        {
            if (!instance)
            {
                instance = this as Instance;
            }
            else
            {
                DestroyObject(gameObject);
            }
            DontDestroyOnLoad(gameObject);

        }
        else
        {
            // A non-persistent instance always replaces the static reference, so the last one to
            // wake wins.
            instance = this as Instance;
        }
    }
}
