/*
 * Base class for the xUnit test classes: its constructor calls Host.Reset before each test, and
 * its helpers build tagged objects, prefabs and clickable buttons and drive them through Host.
 * Start loads a scene and sets up the persistent BackButton and ads objects that later tests read
 * through the back and ads fields. Test parallelization is off for the assembly because the tests
 * share static engine state such as Time.timeScale and PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as the scenes would hold them; each test starts from a reset engine.
public class Game
{
    protected BackButton back;
    protected ads ads;

    public Game() { Host.Reset(); }

    /// <summary>
    /// The parent is skipped when null or destroyed, through Unity's bool conversion; the active
    /// state is set last.
    /// </summary>
    protected static GameObject Obj(string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var go = new GameObject { tag = tag };
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    protected static T Add<T>(string tag = "Untagged", GameObject parent = null) where T : Component, new() => Obj(tag, parent).AddComponent<T>();
    protected static GameObject Prefab(string tag = "Untagged") => Host.Prefab(Obj(tag));

    // A tappable button: a collider and a renderer, as the scenes' buttons have.
    protected static T Button<T>(Action<T> set = null, GameObject parent = null) where T : Component, new()
    {
        var go = Obj("Untagged", parent);
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<SpriteRenderer>();
        var script = go.AddComponent<T>();
        set?.Invoke(script);
        return script;
    }

    /// <summary>
    /// Unlike Button, Tap clicks at once after set raises the flags, so the script reacts before
    /// Tap returns.
    /// </summary>
    protected static T Tap<T>(Action<T> set, GameObject parent = null) where T : Component, new()
    {
        var button = Button(set, parent);
        Host.Click(button.gameObject);
        return button;
    }

    /// <summary>
    /// Lets a Theory name a public bool field as a string; an unknown name makes GetField return
    /// null and the call throws.
    /// </summary>
    protected static void Set(object script, string flag) => script.GetType().GetField(flag).SetValue(script, true);

    // The menu scene's persistent objects: BackButton with its panels and pause-menu prefab, ads with UnityAds.
    protected void Start(string scene, bool adsReady = true)
    {
        Host.Load(scene);
        back = Add<BackButton>();
        back.isPersistant = true;
        back.exitGamePanel = Obj(active: false);
        back.exitToMainMenuPanel = Obj(active: false);
        back.exitToMainMenuText = Add<MeshRenderer>();
        back.pauseMenu = Prefab("pausemenu");
        back.CollidersOfMainMenuButton = new BoxCollider2D[0];
        ads = Add<ads>();
        ads.isPersistant = true;
        ads.unityAds = ads.gameObject.AddComponent<UnityAds>();
        ads.unityAds.enabled = adsReady;
        // One frame runs the new objects' start-up code before the test acts; adsReady false
        // leaves UnityAds disabled, which tests use as the no-video case.
        Host.Frame();
    }

    protected static bool Logged(string text) => Host.Log.Any(l => l.Contains(text));
    protected static string Scene => Application.loadedLevelName;
    protected static float Point => PlayerPrefs.GetFloat("point");
    protected static bool PauseMenuOpen => GameObject.FindWithTag("pausemenu");
}
