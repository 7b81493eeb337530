/*
 * Runs the end-of-level sequence. StartCoroutineforVictoryPanel waits, DOTween-moves the Player
 * object up off screen and mutes its audio, then calls ShowVictoryPanel. ShowVictoryPanel disables
 * the back button, schedules a pause, adds score, hides the Canvas, spawns the victory panel and
 * saves level progress. Shared state lives in other classes' statics: BackButton.instance,
 * playerenter and restart. The life-icon methods only toggle the two icon objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class GamePlayUIManger : MonoBehaviour
{
    public GameObject victoryPanel;
    public GameObject starsObject;
    private GameObject player;
    private Transform playerTransform;
    public GameObject firstLifeIcon;
    public GameObject secondLifeIcon;

    public void StartCoroutineforVictoryPanel()
    {
        StartCoroutine(MoveOutOfScreen());
    }
    
    public void ShowVictoryPanel()
    {
        //Victory panel
        BackButton.instance.disable = true;
        // The coroutine runs on BackButton.instance, not on this component, and freezes time 2
        // real seconds after the panel is spawned.
        BackButton.instance.StartCoroutine(SetTimeScale());
        OnBossDeath();
        Instantiate(victoryPanel, Vector3.zero, Quaternion.identity);
        levelupdate();
        BackButton.instance.isPauseEnabled = true;
        // A missing key reads as 0, so the first victory stores 1.
        PlayerPrefs.SetInt("rate counter", PlayerPrefs.GetInt("rate counter") + 1);
        restart.pausego = false;
    }
    private void OnBossDeath()
    {
        playerenter.enemy++;
        playerenter.score = playerenter.score + 200;
        // FindWithTag only finds an active object, so a second call after this deactivation gets
        // null.
        GameObject.FindWithTag("Canvas").SetActive(false);
    }

    IEnumerator MoveOutOfScreen()
    {
        // Realtime waiting ignores Time.timeScale, so this delay still passes while the game is
        // paused.
        yield return new WaitForSecondsRealtime(7f);
        player = GameObject.FindWithTag("Player");
        playerTransform = player.transform;

        // Keeps the player's x. The two-argument constructor sets z to 0.
        Vector3 destinationCoordinates = new Vector3(playerTransform.position.x, 12f);

        // ShowVictoryPanel runs only after the 2-second tween completes.
        playerTransform.DOMove(destinationCoordinates, 2).OnComplete(ShowVictoryPanel);
        player.GetComponent<AudioSource>().mute = true;
    }
    IEnumerator SetTimeScale()
    {
        yield return new WaitForSecondsRealtime(2f);
        Time.timeScale = 0;
    }

    public void HidePlayerFirstLifeIcon()
    {
        firstLifeIcon.SetActive(false);
    }
    
    public void ShowPlayerFirstLifeIcon()
    {
        firstLifeIcon.SetActive(true);
    }

    public void HidePlayerSecondLifeIcon()
    {
        secondLifeIcon.SetActive(false);
    }

    public void ShowPlayerSecondLifeIcon()
    {
        secondLifeIcon.SetActive(true);
    }

    /// <summary>
    /// Raises the saved "level" only if it is not already past this scene. For example, finishing
    /// level3 with 2 saved stores 4, but with 6 saved it changes nothing. Other scene names leave
    /// it untouched.
    /// </summary>
    private void levelupdate()
    {

        if (Application.loadedLevelName == "level1" && PlayerPrefs.GetInt("level") <= 1)
        {
            PlayerPrefs.SetInt("level", 2);
        }
        if (Application.loadedLevelName == "level2" && PlayerPrefs.GetInt("level") <= 2)
        {
            PlayerPrefs.SetInt("level", 3);
        }
        if (Application.loadedLevelName == "level3" && PlayerPrefs.GetInt("level") <= 3)
        {
            PlayerPrefs.SetInt("level", 4);
        }
        if (Application.loadedLevelName == "level4" && PlayerPrefs.GetInt("level") <= 4)
        {
            PlayerPrefs.SetInt("level", 5);
        }
        if (Application.loadedLevelName == "level5" && PlayerPrefs.GetInt("level") <= 5)
        {
            PlayerPrefs.SetInt("level", 6);
        }
        if (Application.loadedLevelName == "level6" && PlayerPrefs.GetInt("level") <= 6)
        {
            PlayerPrefs.SetInt("level", 7);
        }
        if (Application.loadedLevelName == "level7" && PlayerPrefs.GetInt("level") <= 7)
        {
            PlayerPrefs.SetInt("level", 8);
        }
        if (Application.loadedLevelName == "level8" && PlayerPrefs.GetInt("level") <= 8)
        {
            PlayerPrefs.SetInt("level", 9);
        }
        if (Application.loadedLevelName == "level9" && PlayerPrefs.GetInt("level") <= 9)
        {
            PlayerPrefs.SetInt("level", 10);
        }
        if (Application.loadedLevelName == "level10" && PlayerPrefs.GetInt("level") <= 10)
        {
            PlayerPrefs.SetInt("level", 11);
        }
    }
}
