/*
 * Each frame snaps the shield to the object tagged Player and schedules its own destruction, after
 * 15 seconds when "shieldtime" is 1 and after 10 otherwise.
 */
using UnityEngine;

public class shield : MonoBehaviour
{

    float dist;
    Vector3 v3Offset;
    Plane plane;
    Vector3 pos;
    GameObject player;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        transform.position = player.transform.position;

        if (PlayerPrefs.GetInt("shieldtime") == 1)
        {
            Destroy(gameObject, 15);
        }
        else
        {
            Destroy(gameObject, 10);
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "enemy1")
        {
        }
    }

}
