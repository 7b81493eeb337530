// Does Unity's part for the scripts: builds the objects each scene would hold (art left blank),
// then plays one short session from the menu, printing what the scripts did after each step.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandIn;

static class Program
{
    static GameObject pauseMenu, playButton, levelButton;

    static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Button(string name, GameObject parent = null)
    {
        var go = Obj(name, "Untagged", parent);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static void BuildMenu()
    {
        var moreGames = Obj("more games panel", "panel");
        moreGames.SetActive(false);
        playButton = Button("play");
        var play = playButton.AddComponent<mainmenu>();
        play.play = true;
        play.moreGamesPanel = moreGames;
        play.level = new bool[11];

        var back = Obj("back button").AddComponent<BackButton>();
        back.isPersistant = true;
        back.exitGamePanel = Obj("exit panel", "Untagged", back.gameObject);
        back.exitGamePanel.SetActive(false);
        back.exitToMainMenuText = Obj("exit text", "Untagged", back.gameObject).AddComponent<MeshRenderer>();
        back.pauseMenu = pauseMenu;
        back.CollidersOfMainMenuButton = new[] { playButton.GetComponent<BoxCollider2D>() };

        var ads = Obj("ads").AddComponent<ads>();
        ads.isPersistant = true;
        ads.unityAds = ads.gameObject.AddComponent<UnityAds>();
        Obj("fps").AddComponent<fpsSetter>();
    }

    static void BuildLevelSelect()
    {
        levelButton = Button("level 1");
        var level = levelButton.AddComponent<mainmenu>();
        level.level = new bool[11];
        level.level[1] = true;
        level.load = Host.Prefab(Obj("loading"));
        level.promotionButton = Obj("promotion");
    }

    static void BuildLevel1()
    {
        var canvas = Obj("canvas", "Canvas");
        var ui = canvas.AddComponent<GamePlayUIManger>();
        ui.firstLifeIcon = Obj("life 1", "Untagged", canvas);
        ui.secondLifeIcon = Obj("life 2", "Untagged", canvas);
        var pauseButton = Button("pause", canvas);
        pauseButton.AddComponent<UnityEngine.UI.Image>();
        pauseButton.AddComponent<restart>().pause = true;
        Obj("points", "Untagged", canvas).AddComponent<TextMesh>().gameObject.AddComponent<textshow>().point = true;

        var star = Host.Prefab(Obj("star", "star"));
        star.AddComponent<BoxCollider2D>();
        star.AddComponent<Rigidbody2D>();
        star.AddComponent<offscreendestroy>();
        var pool = Obj("pool").AddComponent<enemyPool>();
        pool.enemyPools = new() { new enemyPool.singlePool { tag = "Stars", prefab = star, size = 5 } };

        var ship = Host.Prefab(Obj("ship", "Player"));
        ship.AddComponent<AudioSource>();
        var drag = ship.AddComponent<dragobject>();
        drag.coinSound = new AudioClip { name = "coin" };
        drag.powerUpSound = new AudioClip { name = "power-up" };
        Obj("collector", "Untagged", ship).AddComponent<PowerUpCollection>();

        var camera = Obj("main camera", "MainCamera");
        camera.AddComponent<Camera>();
        var enter = camera.AddComponent<playerenter>();
        enter.player = ship;
        enter.playerinit = Host.Prefab(Obj("spawn effect"));
        enter.extraLifeMenu = Host.Prefab(Obj("extra life menu"));
        enter.gameover = Host.Prefab(Obj("game over menu"));
        var spawner = camera.AddComponent<powerups>();
        spawner.bulletpower = spawner.sheildpower = spawner.asteroids = spawner.incbulletpowerup = Host.Prefab(Obj("pickup"));
    }

    static void Report(string step, string outcome = "")
    {
        Console.WriteLine($"{step}\n  scene {SceneManager.GetActiveScene().name}, time {Time.timeScale}, points {playerenter.points}{(outcome == "" ? "" : ", " + outcome)}");
        foreach (var line in Host.Log) Console.WriteLine("  " + line);
        Host.Log.Clear();
    }

    static void Main()
    {
        pauseMenu = Host.Prefab(Obj("pause menu"));
        var resume = Button("resume", pauseMenu).AddComponent<pause>();
        resume.resume = true;
        resume.menudestroy = pauseMenu;

        Host.Scene("menu", BuildMenu);
        Host.Scene("levelselect", BuildLevelSelect);
        Host.Scene("level1", BuildLevel1);
        Host.Load("menu");
        Host.Frame();
        Report("start");

        Host.Click(playButton);
        Report("click Play");
        Host.Click(levelButton);
        Report("click level 1");

        while (!GameObject.FindWithTag("Player")) Host.Frame();
        var ship = GameObject.FindWithTag("Player");
        Report("run frames until the ship is in", "ship " + ship.name + " at " + ship.transform.position);

        var star = enemyPool.Instance.spawnFromPool("Stars", new Vector2(0, 0), Quaternion.identity);
        ship.GetComponentInChildren<PowerUpCollection>().SendMessage("OnTriggerEnter2D", star.GetComponent<Collider2D>());
        Host.Frame();
        Report("the collector touches a star from the pool", "star back in the pool: " + !star.activeSelf + ", points text " + GameObject.FindWithTag("Canvas").GetComponentInChildren<TextMesh>().text);

        Host.Press(KeyCode.Escape);
        Report("press Escape", "pause menu open: " + (bool)UnityEngine.Object.FindObjectOfType<pause>());
        Host.Click(UnityEngine.Object.FindObjectOfType<pause>().gameObject);
        Report("click resume", "pause menu open: " + (bool)UnityEngine.Object.FindObjectOfType<pause>());
    }
}
