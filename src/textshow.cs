/*
 * Copies a value into this object's TextMesh every frame, chosen by inspector flags: the static
 * points, score or enemy counters on playerenter, or the saved "point" float.
 */
using UnityEngine;

public class textshow : MonoBehaviour
{

    public bool point;
    public bool score;
    public bool enemy;
    public bool currentgems;

    private TextMesh text;

    float num;
    // Use this for initialization
    void Start()
    {
        // Requires a TextMesh on the same object, since Update writes to it every frame.
        text = GetComponent<TextMesh>();
    }

    // Update is called once per frame
    void Update()
    {
        // Flags are checked independently, so if several are set, the last true branch below sets
        // the text that is shown.
        if (point == true)
        {
            text.text = playerenter.points.ToString();
        }

        if (score == true)
        {
            text.text = playerenter.score.ToString();
        }

        if (enemy == true)
        {
            text.text = playerenter.enemy.ToString();

        }

        if (currentgems == true)
        {
            // GetFloat returns 0 when "point" has never been saved.
            text.text = PlayerPrefs.GetFloat("point").ToString();
        }
    }

    /// <summary>
    /// Saves the highest level reached; each branch only raises "level".
    /// </summary>
    void levelupdate()
    {
        // Only an exact scene name counts; on "level3", a stored level of 0 to 2 (0 also when the
        // key is missing) becomes 3, while 3 or more stays.
        if (Application.loadedLevelName == "level1")
        {
            if (PlayerPrefs.GetInt("level") < 1)
            {
                PlayerPrefs.SetInt("level", 1);
            }
        }
        if (Application.loadedLevelName == "level2")
        {
            if (PlayerPrefs.GetInt("level") < 2)
            {
                PlayerPrefs.SetInt("level", 2);
            }
        }
        if (Application.loadedLevelName == "level3")
        {
            if (PlayerPrefs.GetInt("level") < 3)
            {
                PlayerPrefs.SetInt("level", 3);
            }
        }
        if (Application.loadedLevelName == "level4")
        {
            if (PlayerPrefs.GetInt("level") < 4)
            {
                PlayerPrefs.SetInt("level", 4);
            }
        }
        if (Application.loadedLevelName == "level5")
        {
            if (PlayerPrefs.GetInt("level") < 5)
            {
                PlayerPrefs.SetInt("level", 5);
            }
        }
        if (Application.loadedLevelName == "level6")
        {
            if (PlayerPrefs.GetInt("level") < 6)
            {
                PlayerPrefs.SetInt("level", 6);
            }
        }
        if (Application.loadedLevelName == "level7")
        {
            if (PlayerPrefs.GetInt("level") < 7)
            {
                PlayerPrefs.SetInt("level", 7);
            }
        }
        if (Application.loadedLevelName == "level8")
        {
            if (PlayerPrefs.GetInt("level") < 8)
            {
                PlayerPrefs.SetInt("level", 8);
            }
        }
        if (Application.loadedLevelName == "level9")
        {
            if (PlayerPrefs.GetInt("level") < 9)
            {
                PlayerPrefs.SetInt("level", 9);
            }
        }
        // Scene names other than level1 to level10 leave "level" unchanged.
        if (Application.loadedLevelName == "level10")
        {
            if (PlayerPrefs.GetInt("level") < 10)
            {
                PlayerPrefs.SetInt("level", 10);
            }
        }
    }
}
