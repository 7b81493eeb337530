/*
 * Runs a UI button that toggles pause through BackButton and spends a stored max-attack charge.
 * Start sets the time scale back to 1 and the static pausego to true. playerenter clears pausego
 * at game over, which blocks both pausing and max attacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class restart : MonoBehaviour
{
    public bool pause;
    public Sprite spritedown;
    public Sprite spriteup;
    public GameObject pausemenu;
    public GameObject maxatt;
    public static bool pausego;
    private Renderer ren;
    public static int maxcount;
    Image image;

    void Start()
    {
        ren = GetComponent<Renderer>();
        image = GetComponent<Image>();

        Time.timeScale = 1f;
        pausego = true;
    }

    void Update()
    {

    }

    void OnMouseDown()
    {
    }

    public void down()
    {
        image.sprite = spritedown;
    }

    public void press()
    {
        image.sprite = spriteup;
        // The timeScale == 1 test excludes the 0.01 extra-life slow-down and the frozen game-over
        // state; if the pause can't start, the else branch resumes an existing pause.
        if (pause && Time.timeScale == 1 && pausego)
        {
            BackButton.instance.isPauseEnabled = true;

            Time.timeScale = 0;
            BackButton.instance.SpawnPauseMenu();


        }
        else if (BackButton.instance.isPauseEnabled)
        {
            Time.timeScale = 1;
            BackButton.instance.isPauseEnabled = false;
            BackButton.instance.DestroyPauseMenu();
        }
    }

    /// <summary>
    /// Runs only when the app goes to the background and is not already paused. It goes through
    /// press, so the pause rules there still apply.
    /// </summary>
    public void OnApplicationPause(bool isPause)
    {
        if (isPause && !BackButton.instance.isPauseEnabled)
        {
            press();
        }
    }

    public void maxattack()
    {
        if (PlayerPrefs.GetInt("mtcount") >= 1 && pausego && !BackButton.instance.isPauseEnabled)
        {
            Instantiate(maxatt, new Vector2(0, -9), transform.rotation);
            // Example: with mtcount at 3, the attack spawns at (0, -9) and 2 is saved; at 0
            // nothing happens.
            maxcount = PlayerPrefs.GetInt("mtcount") - 1;
            PlayerPrefs.SetInt("mtcount", maxcount);
        }
    }

}
