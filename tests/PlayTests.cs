using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

public class PlayTests : Game
{
    GamePlayUIManger ui;
    playerenter enter;

    // A level (level3 unless named) as its scene holds it: the camera with playerenter, the canvas with its life icons, the ships as prefabs.
    void Level(bool adsReady = true, string scene = "level3")
    {
        Start(scene, adsReady);
        var canvas = Obj("Canvas");
        ui = canvas.AddComponent<GamePlayUIManger>();
        ui.firstLifeIcon = Obj(parent: canvas);
        ui.secondLifeIcon = Obj(parent: canvas);
        ui.victoryPanel = Prefab("victory");
        enter = Add<playerenter>("MainCamera");
        enter.gameObject.AddComponent<Camera>();
        enter.player = Ship("player");
        enter.player2 = Ship("player2");
        enter.playerinit = Prefab("effect");
        enter.extraLifeMenu = Prefab("extralife");
        enter.gameover = Prefab("gameover");
        // pausego true marks play as running; StarsCountOnlyWhilePlaying and the pause tests show
        // pickups and the pause button ignored while it is false.
        restart.pausego = true;
        Host.Frame();
    }

    /// <summary>
    /// The name shows in the spawned clone, as in "player2(Clone)", so a test can tell which ship
    /// was chosen.
    /// </summary>
    static GameObject Ship(string name)
    {
        var ship = Prefab("Player");
        ship.name = name;
        ship.AddComponent<AudioSource>();
        return ship;
    }

    // The ship with its collector child, as PowerUpCollection finds it.
    static PowerUpCollection Collector(out dragobject drag)
    {
        Add<Camera>("MainCamera");
        var ship = Obj("Player");
        ship.AddComponent<AudioSource>();
        drag = ship.AddComponent<dragobject>();
        drag.bullet = Prefab("bullet").AddComponent<bulletone>();
        drag.sheild = Prefab("sheild");
        drag.coinSound = new AudioClip { name = "coin" };
        drag.powerUpSound = new AudioClip { name = "power-up" };
        var collector = Add<PowerUpCollection>(parent: ship);
        Host.Frame();
        return collector;
    }

    /// <summary>
    /// The Frame lets enemyPool fill the queue with size inactive copies: with size 2, one spawn
    /// leaves one queued.
    /// </summary>
    static enemyPool Pool(string tag, GameObject prefab, int size)
    {
        var pool = Add<enemyPool>();
        pool.enemyPools = new() { new enemyPool.singlePool { tag = tag, prefab = prefab, size = size } };
        Host.Frame();
        return pool;
    }

    /// <summary>
    /// Adds a collider to what and sends it to who as OnTriggerEnter2D, standing in for a physics
    /// contact.
    /// </summary>
    static void Touch(Component who, GameObject what) => who.SendMessage("OnTriggerEnter2D", what.AddComponent<BoxCollider2D>());
    static GameObject Find(string tag) => GameObject.FindWithTag(tag);
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    /// <summary>
    /// The frame lets playerenter see that the ship is gone.
    /// </summary>
    static void Kill()
    {
        Object.Destroy(Find("Player"));
        Host.Frame();
    }

    [Theory]
    [InlineData("Player 2", "player2(Clone)")]
    [InlineData("Nobody", "player(Clone)")]
    public void TheChosenShipSpawns(string playername, string ship)
    {
        // "Player 2" picks player2 and any other name the default ship; at 0.3 s only the effect
        // shows, and by 0.5 s the clone stands at y -6.
        PlayerPrefs.SetString("playername", playername);
        Level();
        Host.Run(0.3f);
        Assert.True(Find("effect") && !Find("Player"));
        Host.Run(0.2f);
        Assert.Equal(ship, Find("Player").name);
        Assert.Equal(-6, Find("Player").transform.position.y);
    }

    [Fact]
    public void LosingTheSpareThenTheLastShipEndsTheRun()
    {
        // With ads not ready no extra life is offered. The first death hides the second life icon
        // and a ship is back within 0.5 s; the second, with 30 run points and 100 saved, shows
        // gameover, saves 130 and logs LevelFail. The UI stays up at 2.9 s and is hidden with time
        // stopped by 3.1 s.
        Level(adsReady: false);
        Host.Run(0.5f);
        Kill();
        Assert.False(ui.secondLifeIcon.activeSelf);
        Host.Run(0.5f);
        Assert.True(Find("Player"));
        playerenter.points = 30;
        PlayerPrefs.SetFloat("point", 100);
        Kill();
        Assert.True(Find("gameover"));
        Assert.Equal(130, Point);
        Assert.True(Logged("AnalyticsEvent LevelFail level="));
        Host.Run(2.9f);
        Assert.True(ui.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(ui.gameObject.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void AVideoBuysOneExtraLife()
    {
        // With ads ready the second death offers an extra life at time scale 0.01 in place of
        // gameover. A finished rewarded video resumes at scale 1; the ship lost after that still
        // respawns, and the next death goes straight to gameover with no second offer.
        Level();
        Host.Run(0.5f);
        Kill();
        Host.Run(0.5f);
        Kill();
        Assert.True(Find("extralife") && !Find("gameover"));
        Assert.Equal(0.01f, Time.timeScale);
        Host.AdResult = ShowResult.Skipped;
        ads.DoubleCoinAd();
        Host.AdResult = ShowResult.Finished;
        enter.YesButtonPressedExtraLifeAd();
        Assert.True(Logged("Advertisement.Show rewardedVideo Finished"));
        Assert.Equal(1, Time.timeScale);
        Host.Run(0.5f);
        Kill();
        Host.Run(0.5f);
        Assert.True(Find("Player"));
        Kill();
        Assert.True(Find("gameover"));
    }

    [Fact]
    public void DecliningTheExtraLifeEndsTheRun()
    {
        Level();
        Host.Run(0.5f);
        Kill();
        Host.Run(0.5f);
        Kill();
        // Declining shows gameover at once and sets time scale back to 1.
        enter.NoButtonPressedExtraLifeAd();
        Assert.True(Find("gameover"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void DraggingPlacesTheShipFromThePointerAndTheLastRelease()
    {
        Add<Camera>("MainCamera");
        var ship = Add<playermove>("Player");
        // Holding at pixel (810, 960) puts the ship at (2.8125, 1.6); moving 135 pixels left moves
        // it to 1.40625, about 0.0104 units a pixel. After release, a new hold at the first point
        // keeps x at 1.40625 and reads y 0, so the next hold starts from the released position.
        Host.Hold(new Vector3(810, 960));
        Assert.Equal(2.8125f, ship.transform.position.x, 3);
        Assert.Equal(1.6f, ship.transform.position.y, 3);
        Host.Move(new Vector3(675, 960));
        Assert.Equal(1.40625f, ship.transform.position.x, 3);
        Host.Release();
        Host.Hold(new Vector3(810, 960));
        Assert.Equal(1.40625f, ship.transform.position.x, 3);
        Assert.Equal(0, ship.transform.position.y, 3);
    }

    [Fact]
    public void SpawnerTimesPickupsAndAsteroids()
    {
        var spawner = Add<powerups>();
        spawner.sheildpower = Prefab("shieldpowerup");
        spawner.incbulletpowerup = Prefab("special");
        spawner.bulletpower = Prefab("bulletpowerup");
        spawner.asteroids = Prefab("asteroid");
        // At time scale 0, thirty seconds spawn nothing. At full speed each check falls half a
        // second after a whole second: one bulletpowerup per 20 s, one special per 60 s, one
        // asteroid per 4 s, so at second 45 the counts are 2, 0 and 11. One shield appears between
        // 11 and 29 s, and asteroids start at y 11 with x from -3 to 4.
        Time.timeScale = 0;
        Host.Run(30);
        Assert.Equal(0, Count("asteroid") + Count("shieldpowerup"));
        Time.timeScale = 1;
        Host.Run(0.5f);
        int shieldAt = 0;
        for (int second = 0; second <= 60; second++, Host.Run(1))
        {
            if (shieldAt == 0 && Find("shieldpowerup")) shieldAt = second;
            Assert.Equal(second / 20, Count("bulletpowerup"));
            Assert.Equal(second / 60, Count("special"));
            Assert.Equal(second / 4, Count("asteroid"));
        }
        Assert.InRange(shieldAt, 11, 29);
        Assert.Equal(1, Count("shieldpowerup"));
        Assert.All(GameObject.FindGameObjectsWithTag("asteroid"), a =>
        {
            Assert.Equal(11, a.transform.position.y);
            Assert.InRange(a.transform.position.x, -3, 4);
        });
    }

    [Fact]
    public void BulletPowerUpsRaiseTheSprayToFour()
    {
        var collector = Collector(out var drag);
        // The first pickup raises count from 2 to 3, fires 3 bullets and destroys the pickup; the
        // next two stop at 4, firing 4 each, so 3 + 4 + 4 = 11 bullets.
        dragobject.count = 2;
        var pickup = Obj("bulletpowerup");
        Touch(collector, pickup);
        Assert.Equal(3, dragobject.count);
        Assert.Equal(3, Count("bullet"));
        Assert.False(pickup);
        Touch(collector, Obj("bulletpowerup"));
        Touch(collector, Obj("bulletpowerup"));
        Assert.Equal(4, dragobject.count);
        Assert.Equal(11, Count("bullet"));
        Assert.True(Logged("PlayOneShot power-up"));
    }

    [Fact]
    public void StarsCountOnlyWhilePlaying()
    {
        var collector = Collector(out _);
        var pool = Pool("Stars", Prefab("star"), 1);
        var star = pool.spawnFromPool("Stars", Vector2.zero, Quaternion.identity);
        // With pausego false the star is ignored and stays active; with it true the star goes back
        // on top of its pool queue, points and health.star each rise by 4 and the coin sound
        // plays.
        playerenter.points = health.star = 0;
        restart.pausego = false;
        Touch(collector, star);
        Assert.True(star.activeSelf);
        restart.pausego = true;
        Touch(collector, star);
        Assert.False(star.activeSelf);
        Assert.Same(star, pool.enemiesPoolDictionary["Stars"].Peek());
        Assert.Equal(4, playerenter.points);
        Assert.Equal(4, health.star);
        Assert.True(Logged("PlayOneShot coin"));
    }

    [Theory]
    [InlineData(0, 10f)]
    [InlineData(1, 15f)]
    public void AShieldGuardsTheShipForItsTime(int upgraded, float seconds)
    {
        // shieldtime 0 gives 10 s and 1 gives 15 s; the shield follows the ship's x, is still
        // there 0.1 s before its time ends and is gone 0.1 s after.
        PlayerPrefs.SetInt("shieldtime", upgraded);
        var collector = Collector(out var drag);
        drag.sheild.AddComponent<shield>();
        Touch(collector, Obj("shieldpowerup"));
        drag.transform.position = new Vector3(2, -6);
        Host.Frame();
        var guard = Find("sheild");
        Assert.Equal(2, guard.transform.position.x);
        Host.Run(seconds - 0.1f);
        Assert.True(drag.sheildpower && guard);
        Host.Run(0.2f);
        Assert.False(drag.sheildpower || guard);
    }

    [Fact]
    public void Bullet1AndRocketPickups()
    {
        var collector = Collector(out var drag);
        // Two bullet1 pickups leave incbulit at 1, so they do not stack; a rocket pickup adds one
        // stored rocket, 2 to 3.
        Touch(collector, Obj("bullet1powerup"));
        Touch(collector, Obj("bullet1powerup"));
        Assert.Equal(1, drag.incbulit);
        PlayerPrefs.SetInt("mtcount", 2);
        Touch(collector, Obj("rocketpowerup"));
        Assert.Equal(3, PlayerPrefs.GetInt("mtcount"));
    }

    [Fact]
    public void PoolHandsOutAndTakesBack()
    {
        // No star is counted because the queued copies are inactive; a spawn takes one (2 to 1)
        // and places it, an unknown tag returns null, and addBackToPool deactivates and queues it
        // again (back to 2).
        var pool = Pool("Stars", Prefab("star"), 2);
        Assert.Equal(0, Count("star"));
        var star = pool.spawnFromPool("Stars", new Vector2(1, 2), Quaternion.identity);
        Assert.True(star.activeSelf);
        Assert.Equal(2, star.transform.position.y);
        Assert.Single(pool.enemiesPoolDictionary["Stars"]);
        Assert.Null(pool.spawnFromPool("Rocks", Vector2.zero, Quaternion.identity));
        pool.addBackToPool("Stars", star);
        Assert.False(star.activeSelf);
        Assert.Equal(2, pool.enemiesPoolDictionary["Stars"].Count);
    }

    [Fact]
    public void StarsAreNeverPushedUpAndReturnBelowTheScreen()
    {
        // offscreendestroy's force of 1000 still leaves every star moving down after one frame,
        // and within 3 s all 10 are back in the queue.
        Add<Camera>("MainCamera");
        var prefab = Prefab("star");
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<offscreendestroy>().force = 1000;
        var pool = Pool("Stars", prefab, 10);
        var stars = Enumerable.Range(0, 10).Select(i => pool.spawnFromPool("Stars", Vector2.zero, Quaternion.identity)).ToList();
        Host.Frame();
        Assert.All(stars, s => Assert.True(s.GetComponent<Rigidbody2D>().velocity.y < 0));
        Host.Run(3);
        Assert.Equal(10, pool.enemiesPoolDictionary["Stars"].Count);
    }

    [Fact]
    public void SelfDestroyReleasesItsBulletAndExplosion()
    {
        // Size 0 starts the queue empty, so the explosion found on top after SelfDestroy was put
        // there by it.
        var pool = Pool("dieexplosion", Prefab(), 0);
        var bullet = Add<selfdestroy>();
        bullet.explosion = Obj();
        Host.Frame();
        bullet.SendMessage("SelfDestroy");
        Assert.False(bullet.gameObject.activeSelf || bullet.explosion.activeSelf);
        Assert.Same(bullet.explosion, pool.enemiesPoolDictionary["dieexplosion"].Peek());
    }

    [Fact]
    public void BulletsMoveOnlyAtFullSpeedAndGoOffScreen()
    {
        // One frame moves a plain bullet 0.04 and a sun bullet 0.1; at time scale 0.5 bullets stay
        // still. A maxattack contact deactivates the bullet, and a sun bullet placed at y 11 is
        // destroyed within 0.1 s.
        Add<Camera>("MainCamera");
        var bullet = Add<bulletone>();
        var sun = Add<bulletone>();
        sun.sunbullet = true;
        Host.Frame();
        Assert.Equal(0.04f, bullet.transform.position.y, 4);
        Assert.Equal(0.1f, sun.transform.position.y, 4);
        Time.timeScale = 0.5f;
        Host.Run(0.1f);
        Assert.Equal(0.04f, bullet.transform.position.y, 4);
        Touch(bullet, Obj("maxattack"));
        Assert.False(bullet.gameObject.activeSelf);
        sun.transform.position = new Vector3(0, 11);
        Host.Run(0.1f);
        Assert.False(sun);
    }

    /// <summary>
    /// A level1 pause button with its Image and the prefab maxattack spawns, after one start-up
    /// frame.
    /// </summary>
    restart PauseButton()
    {
        Start("level1");
        var button = Add<restart>();
        button.pause = true;
        button.gameObject.AddComponent<Image>();
        button.maxatt = Prefab("attack");
        Host.Frame();
        return button;
    }

    [Fact]
    public void PauseButtonPausesAndResumes()
    {
        var button = PauseButton();
        button.press();
        Assert.True(PauseMenuOpen);
        Assert.Equal(0, Time.timeScale);
        button.press();
        Assert.False(PauseMenuOpen);
        Assert.Equal(1, Time.timeScale);
        // Sending the app to the background opens the pause menu.
        Host.Background();
        Assert.True(PauseMenuOpen);
    }

    [Fact]
    public void NoPauseAfterGameOverOrDuringTheExtraLifeOffer()
    {
        var button = PauseButton();
        // Neither a press with pausego false nor one at time scale 0.01, the extra-life offer's
        // scale, opens the menu.
        restart.pausego = false;
        button.press();
        restart.pausego = true;
        Time.timeScale = 0.01f;
        button.press();
        Assert.False(PauseMenuOpen);
    }

    [Fact]
    public void SpecialAttackUsesAStoredRocket()
    {
        var button = PauseButton();
        // With 2 stored rockets one attack spawns and 1 is left; with 0 nothing more spawns.
        PlayerPrefs.SetInt("mtcount", 2);
        button.maxattack();
        Assert.Equal(1, Count("attack"));
        Assert.Equal(1, PlayerPrefs.GetInt("mtcount"));
        PlayerPrefs.SetInt("mtcount", 0);
        button.maxattack();
        Assert.Equal(1, Count("attack"));
    }

    [Theory]
    [InlineData("resume", "level3", 1f)]
    [InlineData("replay", "level3", 0f)]
    [InlineData("menu", "menu", 1f)]
    [InlineData("_menuForGameOver", "levelselect", 1f)]
    public void PauseAndGameOverMenuButtons(string flag, string scene, float time)
    {
        // The button is a child of the menu object it destroys. Resume stays at scale 1, replay
        // reloads level3 at scale 0 and logs LevelRetry, menu and _menuForGameOver load menu and
        // levelselect at scale 1; each resets ads.adsType to 0 and logs an OpenURL.
        Start("level3");
        Time.timeScale = 0;
        var menu = Obj();
        Tap<pause>(p => { Set(p, flag); p.isGuf2 = true; p.menudestroy = menu; }, menu);
        Assert.False(menu);
        Assert.Equal(scene, Scene);
        Assert.Equal(time, Time.timeScale);
        Assert.Equal(0, ads.adsType);
        Assert.Equal(flag == "replay", Logged("LevelRetry"));
        Assert.True(Logged("OpenURL"));
    }

    [Theory]
    [InlineData("level3", 3, 4)]
    [InlineData("level3", 5, 5)]
    [InlineData("level1", 1, 2)]
    public void VictoryFliesTheShipOutThenShowsThePanel(string scene, int saved, int after)
    {
        // The ship holds y -6 until 6.9 s, is between 0 and 11 at 8.1 s and reaches 12 by 9.1 s,
        // muted, with the victory panel shown and the back key disabled. The saved level becomes
        // the larger of itself and the current level plus one: 3 to 4 on level3, 5 stays 5, 1 to 2
        // on level1. Time stops 2 s later.
        Level(scene: scene);
        Host.Run(0.5f);
        var ship = Find("Player");
        PlayerPrefs.SetInt("level", saved);
        ui.StartCoroutineforVictoryPanel();
        Host.Run(6.9f);
        Assert.Equal(-6, ship.transform.position.y);
        Host.Run(1.2f);
        Assert.InRange(ship.transform.position.y, 0, 11);
        Assert.False(Find("victory"));
        Host.Run(1);
        Assert.Equal(12, ship.transform.position.y);
        Assert.True(ship.GetComponent<AudioSource>().mute && Find("victory") && back.disable);
        Assert.Equal(200, playerenter.score);
        Assert.Equal(1, playerenter.enemy);
        Assert.False(ui.gameObject.activeSelf);
        Assert.Equal(after, PlayerPrefs.GetInt("level"));
        Assert.Equal(1, PlayerPrefs.GetInt("rate counter"));
        Assert.Equal(1, Time.timeScale);
        Host.Run(2);
        Assert.Equal(0, Time.timeScale);
    }

    [Theory]
    [InlineData("next", 3, "levelselect", 1500f)]
    [InlineData("menu", 3, "menu", 1200f)]
    [InlineData("next", 11, "menu", 1500f)]
    [InlineData("menu", 11, "menu", 1200f)]
    public void VictoryPanelButtons(string flag, int level, string scene, float point)
    {
        Start("level3");
        // Next adds the 300 run points to the 1200 saved (1500) and menu keeps 1200; next opens
        // levelselect except at saved level 11, which goes to menu, and level 11 sets chalenge to
        // 1 in both cases.
        playerenter.points = 300;
        PlayerPrefs.SetFloat("point", 1200);
        PlayerPrefs.SetInt("level", level);
        Tap<victory>(v => Set(v, flag));
        Assert.Equal(scene, Scene);
        Assert.Equal(point, Point);
        Assert.Equal(level == 11 ? 1 : 0, PlayerPrefs.GetInt("chalenge"));
        Assert.Equal(0, ads.adsType);
    }

    [Theory]
    [InlineData(0f, true)]
    [InlineData(10f, false)]
    public void DoubleCoinsHidesWithNoPointsOrNoVideo(float points, bool video)
    {
        // The button hides on its first frame when run points are 0 or when ads are not ready.
        Start("level3", video);
        playerenter.points = points;
        var button = Button<victory>(v => v.doubleCoins = true);
        Host.Frame();
        Assert.False(button.gameObject.activeSelf);
    }

    [Fact]
    public void DoubleCoinsRewardsOnlyAFinishedVideo()
    {
        Start("level3");
        Assert.True(Logged("Advertisement.Initialize YOUR_UNITY_GAME_ID"));
        // A skipped video adds nothing and hides the button; a finished one doubles the 30 run
        // points to 60 and saves 100 + 30 = 130.
        playerenter.points = 30;
        PlayerPrefs.SetFloat("point", 100);
        Host.AdResult = ShowResult.Skipped;
        var button = Tap<victory>(v => v.doubleCoins = true);
        Assert.Equal(100, Point);
        Assert.False(button.gameObject.activeSelf);
        Host.AdResult = ShowResult.Finished;
        button.gameObject.SetActive(true);
        Host.Click(button.gameObject);
        Assert.Equal(130, Point);
        Assert.Equal(60, playerenter.points);
    }

    [Theory]
    [InlineData(0, "bullet1", 0)]
    [InlineData(1, "bullet2", 1)]
    [InlineData(2, "bullet3", 0)]
    public void UpgradesTagRocketsAndKeepSideGuns(int attack, string tag, int assist)
    {
        // attackpower 0, 1 and 2 tag the rocket bullet1, bullet2 and bullet3; the side guns
        // survive only when assist is 1.
        PlayerPrefs.SetInt("attackpower", attack);
        PlayerPrefs.SetInt("assist", assist);
        var rocket = Add<rockettag>();
        var guns = Add<sideguns>();
        Host.Frame();
        Assert.Equal(tag, rocket.tag);
        Assert.Equal(assist == 1, (bool)guns);
    }
}
