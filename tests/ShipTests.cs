/*
 * Tests drive the ship-select arrows, the lock overlays, the shop upgrade button and the HUD text
 * through the Game test host, then check the resulting PlayerPrefs values, positions and active
 * flags. Each Arrow call wires a new selectionarrows button to the same shared ships and buy
 * objects, so arrows made in one test move one row together. Behaviour starts only through
 * Host.Click, Host.Frame and Host.Run.
 */
using System.Linq;
using UnityEngine;
using UnityStandIn;
using Xunit;

public class ShipTests : Game
{
    /// <summary>
    /// Shared by every arrow in a test: ships is the row whose x position shows the selection, and
    /// buy is the object the arrows show or hide.
    /// </summary>
    GameObject ships, buy;

    public ShipTests()
    {
        ships = Obj();
        buy = Obj();
    }

    /// <summary>
    /// The flag picks the arrow's role ("right", "left", "select" or "back"), and the four names
    /// are indexed by currentIndexNumber when a ship is selected.
    /// </summary>
    selectionarrows Arrow(string flag) => Button<selectionarrows>(a =>
    {
        a.spaceships = ships;
        a.buy = buy;
        a.shipeNames = new[] { "Player", "Player 1", "Player 2", "Player 3" };
        Set(a, flag);
    });

    void Click(selectionarrows arrow, int times = 1)
    {
        for (int i = 0; i < times; i++) Host.Click(arrow.gameObject);
    }

    [Fact]
    public void ArrowsStepThroughFourShips()
    {
        var right = Arrow("right");
        var left = Arrow("left");
        // Each step is 5 units: index 1 is at x -5, and four right clicks reach only -15, so index
        // 3 is the cap.
        Click(right);
        Assert.Equal(-5, ships.transform.position.x);
        Assert.Equal(1, PlayerPrefs.GetInt("currentIndexNumber"));
        Click(right, 3);
        Assert.Equal(-15, ships.transform.position.x);
        Assert.True(buy.activeSelf);
        PlayerPrefs.SetFloat("point", 5);
        Host.Frame();
        Assert.False(buy.activeSelf);
        // Four left clicks from index 3 pass 0 and stay at 0, so the lower end is clamped too.
        Click(left, 4);
        Assert.Equal(0, ships.transform.position.x);
        Assert.Equal(0, PlayerPrefs.GetInt("currentIndexNumber"));
        Assert.False(buy.activeSelf);
    }

    [Fact]
    public void SelectTakesOnlyAnUnlockedShip()
    {
        var right = Arrow("right");
        var select = Arrow("select");
        Click(right);
        PlayerPrefs.SetInt("level", 3);
        // At index 1, level 3 is not enough to select the ship and level 4 is, so playername stays
        // empty until the level is raised.
        Click(select);
        Assert.Equal("", PlayerPrefs.GetString("playername"));
        PlayerPrefs.SetInt("level", 4);
        Click(select);
        Assert.Equal("Player 1", PlayerPrefs.GetString("playername"));
        Click(Arrow("back"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void ShipThreeIsBoughtForTenThousandPoints()
    {
        var right = Arrow("right");
        var select = Arrow("select");
        Click(right, 3);
        PlayerPrefs.SetFloat("point", 9999);
        Click(select);
        Assert.Equal(0, PlayerPrefs.GetInt("shipBought"));
        // 9999 points is refused and 10000 is accepted, which leaves exactly 0 points.
        PlayerPrefs.SetFloat("point", 10000);
        Click(select);
        Assert.Equal(1, PlayerPrefs.GetInt("shipBought"));
        Assert.Equal(0, Point);
        Assert.Equal("Player 3", PlayerPrefs.GetString("playername"));
    }

    [Fact]
    public void LockOverlaysGoOnceTheirShipIsUnlocked()
    {
        var locks = new[] { "discard", "discard1", "discard2" }.Select(flag => Button<playerlock>(l => Set(l, flag))).ToArray();
        var text = Obj();
        Button<playerlock>(l => { l.notgems = true; l.notgemstext = text; });
        // With timeScale at 0, the text still hides between 0.9 and 1.1 seconds, so its timer
        // cannot rely on scaled time.
        Time.timeScale = 0;
        Host.Run(0.9f);
        Assert.True(locks.All(l => l) && text.activeSelf);
        Host.Run(0.2f);
        Assert.False(text.activeSelf);
        PlayerPrefs.SetInt("level", 4);
        Host.Frame();
        // Level 4 removes only the "discard" lock, while level 7 together with shipBought removes
        // all three.
        Assert.Equal(new[] { false, true, true }, locks.Select(l => (bool)l));
        PlayerPrefs.SetInt("level", 7);
        PlayerPrefs.SetInt("shipBought", 1);
        Host.Frame();
        Assert.DoesNotContain(locks, l => l);
    }

    [Fact]
    public void ShopButtonBuysItsUpgradeOnce()
    {
        var sound = Add<audiomanager>();
        sound.gameObject.AddComponent<AudioSource>();
        sound.upgradeButtonSound = new AudioClip { name = "upgrade" };
        PlayerPrefs.SetFloat("point", 1999);
        var button = Tap<update>(u => { u.assist = true; u.sp = new[] { Obj() }; });
        Assert.Equal(1999, Point);
        Assert.True(button.gameObject.activeSelf);
        // Going from 2500 points down to 500 means the upgrade costs 2000, which is why 1999 was
        // not enough.
        PlayerPrefs.SetFloat("point", 2500);
        Host.Click(button.gameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("assist"));
        Assert.Equal(1, PlayerPrefs.GetFloat("assists"));
        Assert.Equal(500, Point);
        Assert.True(Logged("PlayOneShot upgrade"));
        Assert.False(button.gameObject.activeSelf);
        // A fresh button for an upgrade that is already owned hides itself after a single frame.
        var again = Button<update>(u => { u.assist = true; u.sp = new[] { Obj() }; });
        Host.Frame();
        Assert.False(again.gameObject.activeSelf);
    }

    [Fact]
    public void HudShowsEachCounter()
    {
        playerenter.points = 12;
        playerenter.score = 300;
        playerenter.enemy = 4;
        PlayerPrefs.SetFloat("point", 950);
        var texts = new[] { "point", "score", "enemy", "currentgems" }.Select(flag =>
        {
            var text = Add<TextMesh>();
            Set(text.gameObject.AddComponent<textshow>(), flag);
            return text;
        }).ToList();
        Host.Frame();
        Assert.Equal(new[] { "12", "300", "4", "950" }, texts.Select(t => t.text));
    }
}
