/*
 * Survives scene loads and asks Unity to target 50 frames per second.
 */
using UnityEngine;

public class fpsSetter : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        Application.targetFrameRate = 50;
    }
}
