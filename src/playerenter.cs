/*
 * Spawns the chosen ship below this object after a short intro effect, then checks every frame
 * whether the ship is gone and moves through respawn, the extra-life offer and game over in that
 * order. Start must run first: it builds the hidden extra-life menu under the tagged Canvas,
 * resets the static points, score and enemy counters and launches initplayer. The respawn check in
 * Update and GameOverEvent both act only while playerSpawned is true. initplayer sets it and each
 * stage clears it, so each stage fires once per loss. ShowGameOverMenu banks the points and starts
 * dead, which freezes time three real seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
/// <summary>
/// Spawns the ship named in the "playername" pref and keeps one spare life in spareLives. When both are
/// gone it offers one extra life through a rewarded ad, then shows game over and banks the run's
/// points.
/// </summary>
public class playerenter : MonoBehaviour
{
    GameObject[] players;
    public GameObject gameover;
    public GameObject playerinit;
    public GameObject player;
    public GameObject player1;
    public GameObject player2;
    public GameObject player3;
    public GameObject player4;
    public GameObject player5;
    public GameObject extraLifeMenu;
    private GameObject extraLifeMenuClone;

    /// <summary>
    /// Respawns left. Update respawns only while it is 1 or more, and GameOverEvent acts only when
    /// it is exactly 0.
    /// </summary>
    int spareLives;
    bool playerSpawned;
    /// <summary>
    /// Stays 1 until the extra-life offer has been shown once, then drops to 0 so any later loss
    /// goes straight to game over.
    /// </summary>
    int adCount = 1;
    /// <summary>
    /// Static, so it is shared by every instance; Start zeroes it and ShowGameOverMenu adds it to
    /// the saved total.
    /// </summary>
    public static float points;
    public static float score;
    public static float enemy;

    Transform canvas;
    [SerializeField]
    private GamePlayUIManger gamePlayUIManger;

    private void Awake()
    {
    }
    void Start()
    {

        canvas = GameObject.FindWithTag("Canvas").transform;
        gamePlayUIManger = GameObject.FindWithTag("Canvas").GetComponent<GamePlayUIManger>();
        // The menu is created once and kept hidden; GameOverEvent only switches it on.
        extraLifeMenuClone = Instantiate(extraLifeMenu, canvas);
        extraLifeMenuClone.SetActive(false);
        // One spare on top of the ship about to spawn, which is why both life icons are shown.
        spareLives = 1;
        gamePlayUIManger.ShowPlayerFirstLifeIcon();
        gamePlayUIManger.ShowPlayerSecondLifeIcon();
        points = 0;
        score = 0;
        enemy = 0;
        StartCoroutine("initplayer");

    }

    IEnumerator initplayer()
    {
        string playerName = PlayerPrefs.GetString("playername");
        // An empty or unknown name falls through to default and spawns the base player prefab, the
        // same as "Player".
        switch (playerName)
        {
            case "Player":
                // This branch alone waits in scaled game time, so a lowered Time.timeScale
                // stretches only its delays; the other branches wait in real time.
                yield return new WaitForSeconds(0.3f);
                // The intro effect appears at y -6, and the ship follows 0.2 s later at the same
                // spot.
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSeconds(0.2f);
                Instantiate(this.player, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                // Set only after the ship exists, so Update does not count the empty spawn delay
                // as a death.
                playerSpawned = true;
                break;
            case "Player 1":
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(player1, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                playerSpawned = true;
                break;
            case "Player 2":
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(player2, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                playerSpawned = true;
                break;
            case "Player 3":
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(player3, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                playerSpawned = true;
                break;
            case "Player 4":
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(player4, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                playerSpawned = true;
                break;
            case "Player 5":
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(player5, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                playerSpawned = true;
                break;
            default:
                yield return new WaitForSecondsRealtime(0.3f);
                Instantiate(playerinit, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                yield return new WaitForSecondsRealtime(0.2f);
                Instantiate(this.player, new Vector2(this.transform.position.x, -6), Quaternion.identity);
                playerSpawned = true;
                break;
        }
        StopCoroutine("initplayer");
    }

    void Update()
    {

        // Zero objects tagged "Player" means the ship is gone.
        players = GameObject.FindGameObjectsWithTag("Player");

        if ((players.Length <= 0) && (spareLives >= 1) && (playerSpawned))
        {

            // Decrementing and clearing playerSpawned keep this branch from running again during
            // the 0.5 s spawn delay.
            spareLives--;
            gamePlayUIManger.HidePlayerSecondLifeIcon();

            StartCoroutine("initplayer");
            playerSpawned = false;

        }
        GameOverEvent();
    }

    IEnumerator dead()
    {
        AnalyticsManager.LevelFail();

        // Waits in real time, so the 3 s delay holds whatever the time scale; setting timeScale to
        // 0 afterwards freezes play.
        yield return new WaitForSecondsRealtime(3f);
        GameObject.FindWithTag("Canvas").SetActive(false);
        Time.timeScale = 0;

        StopCoroutine(dead());


    }

    void GameOverEvent()
    {
        if ((players.Length <= 0) && (spareLives == 0) && (playerSpawned))
        {

            // Example: on the first final loss with an ad ready, the offer is shown; on the next
            // loss adCount is 0 and the else branch ends the run.
            if (adCount == 1 && ads.instance.IsVideoAdAvailable())
            {
                // At 0.01, play is almost frozen behind the menu without stopping; clearing
                // playerSpawned keeps this from re-running while the menu is open.
                Time.timeScale = 0.01f;
                BackButton.instance.disable = true;

                extraLifeMenuClone.SetActive(true);
                gamePlayUIManger.ShowPlayerFirstLifeIcon();
                gamePlayUIManger.ShowPlayerSecondLifeIcon();
                adCount = 0;
                playerSpawned = false;
            }
            else
            {
                gamePlayUIManger.HidePlayerFirstLifeIcon();
                gamePlayUIManger.HidePlayerSecondLifeIcon();

                ShowGameOverMenu();


            }
        }
    }

    public void ExtraLife()
    {

        // With spareLives back at 1, the run again has a ship plus one spare, matching the two icons
        // restored when the offer appeared.
        spareLives++;
        // initplayer sets playerSpawned again, which re-arms the checks in Update for the restored
        // life.
        StartCoroutine("initplayer");

    }


    void ShowGameOverMenu()
    {
        Instantiate(gameover, Vector2.zero, transform.rotation);
        BackButton.instance.disable = true;
        BackButton.instance.isPauseEnabled = true;

        PlayerPrefs.SetInt("rate counter", 0);

        // Adds this run's points to the stored "point" total. This runs once per game over because
        // playerSpawned is cleared below.
        PlayerPrefs.SetFloat("point", points + PlayerPrefs.GetFloat("point"));

        // Clearing the static pausego blocks restart.press from pausing and stops max attacks
        // after game over.
        StartCoroutine(dead());
        restart.pausego = false;
        // Cleared so GameOverEvent cannot reach this method a second time.
        playerSpawned = false;
    }

    public void YesButtonPressedExtraLifeAd()
    {
        // The ads singleton handles everything after this call.
        ads.instance.ExtraLifeAd();

    }

    public void NoButtonPressedExtraLifeAd()
    {
        // Restores normal speed from the 0.01 slow-down before game over takes over.
        Time.timeScale = 1;
        gamePlayUIManger.HidePlayerFirstLifeIcon();
        gamePlayUIManger.HidePlayerSecondLifeIcon();

        ShowGameOverMenu();

    }

}
