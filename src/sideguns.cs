using UnityEngine;

public class sideguns : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Side guns stay only while the "assist" setting is nonzero, and are checked every frame.
        if (PlayerPrefs.GetInt("assist") == 0)
        {
            Destroy(gameObject);
        }
    }
}
