/*
 * Keeps an Escape-key handler alive across scenes. In the scene named menu, Escape first closes
 * any active panel-tagged object; otherwise it toggles the exit-game panel. While that panel is
 * up, the main-menu button colliders are switched off. In level1 to level10 and chalenge, Escape
 * toggles a pause-menu clone that freezes Time.timeScale, and in any other scene it loads menu.
 * Other scripts hide the panels through instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : Singleton<BackButton>
{
    public bool isPauseEnabled;
    Scene currentScene;
    public GameObject exitToMainMenuPanel;
    public GameObject exitGamePanel;
    public GameObject moreGamesPanel;
    public GameObject pauseMenu;

    int levelNumber;
    public MeshRenderer exitToMainMenuText;
    public MeshRenderer exitGameText;
    public bool disable;

    GameObject pauseMenuClone;

    public BoxCollider2D[] CollidersOfMainMenuButton;

    // Use this for initialization
    void Start () {
        // Without this the handler would be destroyed on the next scene load, and Escape would
        // stop working.
        DontDestroyOnLoad(this.gameObject);
        exitToMainMenuText.sortingOrder = 5;
	}
	
	// Update is called once per frame
	void Update () {
        // Setting disable to true makes Escape do nothing in every scene.
        if (Input.GetKeyDown(KeyCode.Escape)&&disable==false)
        {
            currentScene = SceneManager.GetActiveScene();
            if (currentScene.name == "menu")
            {
                // FindWithTag returns only active objects, so a non-null result means a panel is
                // open right now.
                moreGamesPanel = GameObject.FindWithTag("panel");
                if (moreGamesPanel)
                {
                    if (moreGamesPanel.activeSelf == true)
                        moreGamesPanel.SetActive(false);
                }
                else
                {
                    if (isExitGamePanelHidden())
                    {
                        ShowGameExitPanel();
                        // The colliders are switched off so that clicks on the exit panel don't
                        // reach the menu buttons behind it.
                        DeActivateColliderOfButtons();
                    }
                    else
                    {
                        HideGameExitPanel();
                        ActivateColliderOfButtons();
                    }
                }
            }
            else
            {
                if (isPauseEnabled)
                {
                    isPauseEnabled = false;
                    DestroyPauseMenu();
                }
                else
                {
                    // levelNumber is a field, so its last value stays after the loop. For scene
                    // level3 the loop spawns the pause menu and returns at 3.
                    for (levelNumber = 1; levelNumber <= 10; levelNumber++)
                    {
                        if (currentScene.name == ("level" + levelNumber))
                        {
                            SpawnPauseMenu();
                            isPauseEnabled = true;
                            return;
                        }
                    }
                    // After a full loop levelNumber is 11. Any other scene therefore loads menu,
                    // so Escape in levelselect goes to menu.
                    if (currentScene.name == "chalenge")
                    {
                        SpawnPauseMenu();
                        isPauseEnabled = true;
                    }
                    else if (levelNumber == 11)
                    {
                        SceneManager.LoadScene("menu");
                    }
                }
            }
        }

    }

    void ShowExitToMainMenuPanel()//apllicable for every level except main screen
    {
        exitToMainMenuPanel.SetActive(true);
    }

    void ShowGameExitPanel()// applicable for main menu  screen
    {
        instance.exitGamePanel.SetActive(true);

    }
    public void HideGameExitPanel()
    {
        instance.exitGamePanel.SetActive(false);
    }
    public void HideExitToMainMenuPanel()
    {
        exitToMainMenuPanel.SetActive(false);
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ExitToMainMenu()
    {
        SceneManager.LoadScene("menu");
    }

    bool isExitToMainMenuPanelHidden()
    {
        if (exitToMainMenuPanel.activeSelf == true)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Only the panel's own active flag is read, not whether its parents are active.
    /// </summary>
    public bool isExitGamePanelHidden()
    {
        if (exitGamePanel.activeSelf == true)
        {
            return false;
        }
        return true;
    }

    public void SpawnPauseMenu()
    {
        // The clone's reference is kept so that DestroyPauseMenu can remove this same instance.
        pauseMenuClone = Instantiate(pauseMenu, Vector2.zero, transform.rotation);
        // Time-scaled updates and physics stay frozen until the scale is set back to 1.
        Time.timeScale = 0f;
        
    }

    public void DestroyPauseMenu()
    {
        Time.timeScale = 1f;
        Destroy(pauseMenuClone);
    }

    void OnLevelWasLoaded()
    {
        // Each new scene starts with the pause flag cleared. On menu, any panel-tagged object that
        // loaded active is hidden.
        isPauseEnabled = false;
        currentScene = SceneManager.GetActiveScene();
        if (currentScene.name == "menu")
        {
            moreGamesPanel = GameObject.FindWithTag("panel");
            if (moreGamesPanel)
                moreGamesPanel.SetActive(false);
        }
    }

    void ActivateColliderOfButtons()
    {
        for (int i = 0; i < CollidersOfMainMenuButton.Length; i++)
        {
            CollidersOfMainMenuButton[i].enabled = true;
        }
    }
    void DeActivateColliderOfButtons() {
        for (int i = 0; i < CollidersOfMainMenuButton.Length; i++)
        {
            CollidersOfMainMenuButton[i].enabled = false;
        }
    }
}
