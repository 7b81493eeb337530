/*
 * Base for components reached through a static instance set in Awake: persistent ones keep the
 * first instance and destroy later duplicates, others let each Awake overwrite it.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{


    public static T instance;

    public bool isPersistant;

    public virtual void Awake()
    {

        if (isPersistant)
        {
            if (!instance)
            {
                instance = this as T;
            }
            else
            {
                DestroyObject(gameObject);
            }
            DontDestroyOnLoad(gameObject);

        }
        else
        {
            instance = this as T;
        }
    }
}
