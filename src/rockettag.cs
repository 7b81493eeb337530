using UnityEngine;

/// <summary>
/// Tags the projectile from the saved "attackpower" level, 0 to 2; any other value leaves the
/// prefab's own tag.
/// </summary>
public class rockettag : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("attackpower") == 0)
        {
            gameObject.tag = "bullet1";
        }

        if (PlayerPrefs.GetInt("attackpower") == 1)
        {
            gameObject.tag = "bullet2";
        }

        if (PlayerPrefs.GetInt("attackpower") == 2)
        {
            gameObject.tag = "bullet3";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
