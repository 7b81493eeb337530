/*
 * Tints the button red while pressed and white on release, then acts on whichever inspector flag
 * is set: rate opens the store page, stores 1 under "rate" and destroys the prompt.
 */
using UnityEngine;


public class Rateus : MonoBehaviour
{

    public bool rate;
    public bool later;

    private Renderer ren;

    public GameObject rateus;

    // Use this for initialization
    void Start()
    {
        ren = GetComponent<Renderer>();
    }

    void OnMouseDown()
    {
        ren.material.color = Color.red;
    }

    void OnMouseUp()
    {
        ren.material.color = Color.white;

        if (rate == true)
        {
            Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.spaceshooter");
            PlayerPrefs.SetInt("rate", 1);
            Destroy(rateus);

        }

        if (later == true)
        {
            // Later only resets "rate counter" to 0 and leaves "rate" untouched.
            PlayerPrefs.SetInt("rate counter", 0);
            Destroy(rateus);
        }
    }
}
