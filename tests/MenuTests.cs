/*
 * Exercises the menu scripts: BackButton's Escape handling, ExitPanelManager, the mainmenu
 * buttons, Rateus and the persistent start-up objects. Each test starts a scene through
 * Game.Start, builds or taps buttons, and asserts the loaded scene, time scale, panel states,
 * saved preferences and log lines.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class MenuTests : Game
{
    /// <summary>
    /// One panel is shared by every mainmenu the test builds, so later asserts read the state the
    /// buttons leave it in; it is made only when missing, which lets a test put an active one in
    /// its place.
    /// </summary>
    GameObject panel;

    /// <summary>
    /// Gives each mainmenu the fields a scene button has, with level flags for indexes 0 to 10,
    /// then applies set; tap false only builds it, so a Frame can run its start-up code first.
    /// </summary>
    mainmenu Menu(System.Action<mainmenu> set, bool tap = true)
    {
        if (!panel) panel = Obj("panel", active: false);
        System.Action<mainmenu> scene = m =>
        {
            m.moreGamesPanel = panel;
            m.level = new bool[11];
            m.load = Prefab("loading");
            m.promotionButton = Obj();
            set(m);
        };
        return tap ? Tap(scene) : Button(scene);
    }

    [Fact]
    public void BackKeyInALevelPausesAndResumes()
    {
        Start("level2");
        Host.Press(KeyCode.Escape);
        Assert.True(PauseMenuOpen);
        Assert.Equal(0, Time.timeScale);
        Host.Press(KeyCode.Escape);
        Assert.False(PauseMenuOpen);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BackKeyInTheMenuTogglesTheExitPanelAndTheButtons()
    {
        Start("menu");
        var collider = Add<BoxCollider2D>();
        back.CollidersOfMainMenuButton = new[] { collider };
        // The open exit panel disables the listed main-menu colliders, and the second press turns
        // them back on.
        Host.Press(KeyCode.Escape);
        Assert.True(back.exitGamePanel.activeSelf);
        Assert.False(collider.enabled);
        Host.Press(KeyCode.Escape);
        Assert.False(back.exitGamePanel.activeSelf);
        Assert.True(collider.enabled);
        // With an active "panel" object in the scene, Escape closes that panel and leaves the exit
        // panel shut.
        panel = Obj("panel");
        Host.Press(KeyCode.Escape);
        Assert.False(panel.activeSelf);
        Assert.False(back.exitGamePanel.activeSelf);
    }

    [Theory]
    [InlineData("level10", false, "level10", 0f)]
    [InlineData("chalenge", false, "chalenge", 0f)]
    [InlineData("armory", false, "menu", 1f)]
    [InlineData("armory", true, "armory", 1f)]
    public void BackKeyElsewhere(string scene, bool disable, string after, float time)
    {
        Start(scene);
        back.disable = disable;
        Host.Press(KeyCode.Escape);
        Assert.Equal(after, Scene);
        Assert.Equal(time, Time.timeScale);
    }

    [Fact]
    public void ExitPanelButtons()
    {
        Start("level1");
        back.exitGamePanel.SetActive(true);
        back.exitToMainMenuPanel.SetActive(true);
        // Each Tap builds a new ExitPanelManager with one flag: No closes both panels, the
        // exit-game Yes quits (seen in the log), and the main-menu Yes sets time scale back to 1
        // and loads menu, which is why time scale is zeroed first.
        Tap<ExitPanelManager>(b => b.noButtonPressed = true);
        Assert.False(back.exitGamePanel.activeSelf || back.exitToMainMenuPanel.activeSelf);
        Tap<ExitPanelManager>(b => b.exitGamePanelYesButtonPressed = true);
        Assert.True(Logged("Application.Quit"));
        Time.timeScale = 0;
        Tap<ExitPanelManager>(b => b.exitMainMenuPanelYesButtonPressed = true);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("menu", Scene);
    }

    [Theory]
    [InlineData("play", "levelselect", "Home")]
    [InlineData("armor", "armory", "")]
    [InlineData("update", "upgrade", "")]
    public void MenuButtonsNavigate(string flag, string scene, string lastScene)
    {
        Start("menu");
        // Only play records "Home" as the last scene, the value UnlockedLevelOpens uses to pick
        // its analytics event.
        Menu(m => Set(m, flag));
        Assert.Equal(scene, Scene);
        Assert.Equal(lastScene, PlayerPrefsManager.GetlastSceneName());
    }

    [Fact]
    public void ChallengeOpensOnlyOnceUnlocked()
    {
        Start("menu");
        // Nothing opens while "chalenge" is unset; once it is 1, a new lock-sign button is
        // destroyed on its first frame and a second click on the first button loads the scene.
        var challenge = Menu(m => m.challenge = true);
        Assert.Equal("menu", Scene);
        PlayerPrefs.SetInt("chalenge", 1);
        var lockSign = Menu(m => m.loock = true, false);
        Host.Frame();
        Assert.False(lockSign);
        Host.Click(challenge.gameObject);
        Assert.Equal("chalenge", Scene);
    }

    [Fact]
    public void RateAndMoreGamesButtons()
    {
        Start("menu");
        back.exitGamePanel.SetActive(true);
        // While the exit panel is open the button does nothing; once the panel is closed and play
        // cleared, one click opens the store page and the more-games panel, which
        // MoreGamesBackButton then closes.
        var button = Menu(m => m.play = m.rate = m.more = true);
        Assert.Equal("menu", Scene);
        Assert.False(panel.activeSelf || Logged("OpenURL"));
        back.exitGamePanel.SetActive(false);
        button.play = false;
        Host.Click(button.gameObject);
        Assert.True(Logged("Application.OpenURL http://play.google.com/store/apps/details?id=com.me.galaxy.under.fire"));
        Assert.True(panel.activeSelf);
        Tap<MoreGamesBackButton>(b => b.moreGamesPanel = panel);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void LockedLevelDoesNothing()
    {
        Start("levelselect");
        // A saved level of 2 keeps level 3 locked: the scene stays and the promotion button stays
        // active.
        PlayerPrefs.SetInt("level", 2);
        var button = Menu(m => m.level[3] = true);
        Assert.Equal("levelselect", Scene);
        Assert.True(button.promotionButton.activeSelf);
    }

    [Theory]
    [InlineData(3, "Home", "LevelStart")]
    [InlineData(3, "GamePlay", "NextLevel")]
    [InlineData(1, "GamePlay", "LevelStart")]
    public void UnlockedLevelOpens(int level, string lastScene, string analyticsEvent)
    {
        Start("levelselect");
        // Level 1 is tried with 0 saved, so it opens with nothing stored; level 3 from Home logs
        // LevelStart, from GamePlay NextLevel. The loading prefab appears at once and the scene
        // loads one frame later.
        PlayerPrefs.SetInt("level", level == 1 ? 0 : level);
        PlayerPrefsManager.SetlastSceneName(lastScene);
        var button = Menu(m => m.level[level] = true, false);
        Host.Frame();
        button.SendMessage("OnMouseUp");
        Assert.Equal(level, PlayerPrefsManager.GetCurrentLevel());
        Assert.True(GameObject.FindWithTag("loading"));
        Assert.False(button.promotionButton.activeSelf);
        Assert.Equal("AnalyticsEvent " + analyticsEvent + " level=" + level, Host.Log.Last());
        Host.Frame();
        Assert.Equal("level" + level, Scene);
    }

    [Fact]
    public void RatePrompt()
    {
        // Rate opens the store, saves rate as 1 and destroys the prompt; Later resets "rate
        // counter" from 3 to 0 and also destroys its prompt.
        var prompt = Obj();
        Tap<Rateus>(r => { r.rate = true; r.rateus = prompt; });
        Assert.True(Logged("OpenURL"));
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.False(prompt);
        prompt = Obj();
        PlayerPrefs.SetInt("rate counter", 3);
        Tap<Rateus>(r => { r.later = true; r.rateus = prompt; });
        Assert.Equal(0, PlayerPrefs.GetInt("rate counter"));
        Assert.False(prompt);
    }

    [Fact]
    public void StartUpObjectsPersist()
    {
        Start("menu");
        // After a frame and a scene load, the second persistent BackButton is gone and
        // BackButton.instance is still the first; fpsSetter survives and sets 50 frames per
        // second.
        Add<fpsSetter>();
        var second = Add<BackButton>();
        second.isPersistant = true;
        Host.Frame();
        Host.Load("levelselect");
        Assert.Equal(50, Application.targetFrameRate);
        Assert.True(Object.FindObjectOfType<fpsSetter>());
        Assert.False(second);
        Assert.Same(back, BackButton.instance);
    }
}
