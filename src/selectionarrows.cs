/*
 * Drives the ship-selection buttons, with flags choosing whether an instance steps left or right,
 * goes back or selects. The ship strip moves 5 units per step, and the index "currentIndexNumber"
 * (0 to 3) lives in prefs shared by every arrow instance. After each press, canSelect is
 * recomputed from the unlock rules. Select then saves the ship's name, or buys ship 3 for 10000
 * points.
 */
using UnityEngine;
using DG.Tweening;

public class selectionarrows : MonoBehaviour
{
    Vector2 velocity = Vector2.zero;
    Renderer ren;
    public GameObject spaceships;
    public GameObject buy;
    public bool right;
    public bool left;
    public bool back;
    public bool select;
    string shipname;
    public string[] shipeNames;
    /// <summary>
    /// Set only in Start; selection reads the pref index instead.
    /// </summary>
    public int currentIndex;
    Vector2 pos;
    bool canSelect;
    void Start()
    {
        currentIndex = 0;
        canSelect = true;
        ren = GetComponent<Renderer>();
        PlayerPrefs.SetInt("currentIndexNumber", 0);

    }

    void Update()
    {
        // Copied every frame, so OnMouseUp starts from the strip's current position.
        pos = spaceships.transform.position;

        // The buy object is active only while both conditions hold, checked every frame.
        if ((spaceships.transform.position.x == -15) && (PlayerPrefs.GetFloat("point") == 0))
        {
            this.buy.SetActive(true);
        }
        else
            this.buy.SetActive(false);



    }

    void OnMouseDown()
    {
        ren.material.color = Color.red;
    }

    void OnMouseUp()
    {
        ren.material.color = Color.white;

        if (left)
        {
            if (PlayerPrefs.GetInt("currentIndexNumber") > 0)
            {
                // Moves the strip right to show the previous ship. At index 0, the position is
                // written back unchanged.
                pos.x += 5f;
                PlayerPrefs.SetInt("currentIndexNumber", PlayerPrefs.GetInt("currentIndexNumber") - 1);
            }
            spaceships.transform.position = pos;

        }


        if (right)
        {
            // Example: at index 2, the strip moves to x - 5 and the index becomes 3; at 3 nothing
            // changes.
            if (PlayerPrefs.GetInt("currentIndexNumber") < 3)
            {
                pos.x += -5f;
                PlayerPrefs.SetInt("currentIndexNumber", PlayerPrefs.GetInt("currentIndexNumber") + 1);
            }
            spaceships.transform.position = pos;

        }

        // The rules match playerlock: ship 1 needs level 4, ship 2 needs level 7, ship 3 needs
        // shipBought, and ship 0 is always open.
        if (PlayerPrefs.GetInt("currentIndexNumber") == 1)
        {
            if (PlayerPrefs.GetInt("level") >= 4)
            {
                canSelect = true;
            }
            else
            {
                canSelect = false;
            }
        }
        if (PlayerPrefs.GetInt("currentIndexNumber") == 2)
        {
            if (PlayerPrefs.GetInt("level") >= 7)
            {
                canSelect = true;
            }
            else
            {
                canSelect = false;
            }
        }

        if (PlayerPrefs.GetInt("currentIndexNumber") == 3)
        {
            if (PlayerPrefs.GetInt("shipBought") == 1)
            {
                canSelect = true;
            }
            else
            {
                canSelect = false;
            }



        }
        if (PlayerPrefs.GetInt("currentIndexNumber") == 0)
        {
            canSelect = true;


        }

        if (back)
        {
            Application.LoadLevel("menu");

        }




        if (select && canSelect)
        {
            // shipeNames needs at least four entries; a name that matches no case in initplayer
            // spawns the base ship.
            PlayerPrefs.SetString("playername", shipeNames[PlayerPrefs.GetInt("currentIndexNumber")]);



        }
        else if (select && PlayerPrefs.GetInt("currentIndexNumber") == 3 && PlayerPrefs.GetFloat("point") >= 10000)
        {
            // Reached only while ship 3 is unbought. Example: 12000 points marks it bought, leaves
            // 2000 and selects it.
            PlayerPrefs.SetInt("shipBought", 1);
            PlayerPrefs.SetFloat("point", PlayerPrefs.GetFloat("point") - 10000);
            PlayerPrefs.SetString("playername", shipeNames[PlayerPrefs.GetInt("currentIndexNumber")]);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {


    }
}
