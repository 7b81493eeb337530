/*
 * Removes a lock overlay once its unlock rule holds, checking saved prefs every frame: discard at
 * level 4, discard1 at level 7, discard2 once "shipBought" is 1. When notgems is set, Start also
 * hides notgemstext after one real second.
 */
using System.Collections;
using UnityEngine;
public class playerlock : MonoBehaviour
{
    private Renderer ren;
    public bool player;
    public bool player1;
    public bool player2;
    public bool player3;
    public bool discard;
    public bool discard1;
    public bool discard2;
    public bool buy;
    public bool notgems;
    public GameObject notgemstext;

    void Awake()
    {
        ren = GetComponent<Renderer>();
    }
    void Start()
    {

        if (notgems)
        {
            StartCoroutine("wait");
        }

    }
    IEnumerator wait()
    {
        // Real time, so the text still hides while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1f);
        notgemstext.SetActive(false);
        StopCoroutine("wait");
    }
    void Update()
    {



        // The flags are independent; any set flag whose rule holds destroys the object.
        if (discard)
        {
            if (PlayerPrefs.GetInt("level") >= 4)
            {
                Destroy(this.gameObject);
            }
        }

        if (discard1)
        {
            if (PlayerPrefs.GetInt("level") >= 7)
            {
                Destroy(this.gameObject);
            }
        }
        if (discard2)
        {
            if (PlayerPrefs.GetInt("shipBought") == 1)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
