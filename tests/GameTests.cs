/*
 * Exercises the game's scripts by building the objects a scene would, driving them with
 * Engine.Step and Engine.Collide, and then reading back fields, PlayerPrefs, the active scene and
 * the ad counter. xUnit makes a new instance for each test, so the constructor resets the shared
 * static state before every test. It reloads the home scene, which kills every leftover object,
 * then wipes the saves, zeroes each ball script's static count, restores timeScale and the mouse
 * buttons, and zeroes the ad count. MakeLevel links a level's ball script as its scene does. Balls
 * and Wins pair each level's script with the hit count that wins it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Index i holds the script of BUBBLES_LEVEL_(i+1), in the same order the example host uses.
    /// </summary>
    static readonly Type[] Balls = { typeof(BallLevel1), typeof(CountingBall), typeof(Ball_LEVEL_TRUE), typeof(Ball_LEVEL_4), typeof(Ball_LEVEL_5), typeof(Ball_LEVEL_6) };
    /// <summary>
    /// For example, level 1 is won on its 7th bubble hit and level 3 on its 19th.
    /// </summary>
    static readonly int[] Wins = { 7, 10, 19, 33, 22, 30 };

    public GameTests()
    {
        // Home must come first with build index 0 and the levels follow as 1 to 6. LoadScene
        // throws for any name missing from this list.
        SceneManager.scenesInBuild = new List<string> { "1_BUBBLES_SCENE_HOME", "BUBBLES_LEVEL_1", "BUBBLES_LEVEL_2", "BUBBLES_LEVEL_3", "BUBBLES_LEVEL_4", "BUBBLES_LEVEL_5", "BUBBLES_LEVEL_6" };
        // Loading kills every object from the previous test, along with its coroutines and pending
        // timed destroys.
        SceneManager.LoadScene("1_BUBBLES_SCENE_HOME");
        PlayerPrefs.DeleteAll();
        // count is a static field, so neither object deaths nor scene loads reset it.
        SetCounts(0);
        Time.timeScale = 1;
        Input.mouseButtonHeld = new bool[3];
        AdmobVNTIS_Interstitial.shown = 0;
    }

    /// <summary>
    /// The type's static field is read and written with a null target.
    /// </summary>
    static void SetCounts(int n) { foreach (var t in Balls) t.GetField("count").SetValue(null, n); }
    static int[] Counts() => Balls.Select(t => (int)t.GetField("count").GetValue(null)).ToArray();

    static GameObject Hidden(string name)
    {
        var g = new GameObject(name);
        g.SetActive(false);
        return g;
    }

    class Level { public GameObject ball, youwon, won, destbal, bubbles; public Text display; public AudioSource wonSound, bubbleSound; }

    // A level's ball with its fields linked as the level's scene links them.
    static Level MakeLevel(Type script)
    {
        // Only objects tagged "Bubbles" count as hits for the ball scripts. youwon and won start
        // hidden so a win can be seen switching them on.
        var l = new Level { ball = new GameObject("Ball"), youwon = Hidden("youwon"), won = Hidden("won"), destbal = new GameObject("destbal"), bubbles = new GameObject("Bubble") { tag = "Bubbles" } };
        l.ball.AddComponent<Rigidbody2D>();
        var s = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(l.ball, null);
        // Speed 3 is the launch speed the first test checks.
        script.GetField("speed").SetValue(s, 3f);
        script.GetField("Display").SetValue(s, l.display = new GameObject("Count").AddComponent<Text>());
        // Each sound is its own AudioSource, so the two isPlaying flags can be checked apart.
        script.GetField("wonSound").SetValue(s, l.wonSound = l.ball.AddComponent<AudioSource>());
        script.GetField("bubbleSound").SetValue(s, l.bubbleSound = l.ball.AddComponent<AudioSource>());
        script.GetField("youwon").SetValue(s, l.youwon);
        script.GetField("won").SetValue(s, l.won);
        (script.GetField("destballa") ?? script.GetField("destbalal")).SetValue(s, l.destbal);
        return l;
    }

    static void MainCamera()
    {
        // Tagged so Camera.main finds it. With the default size of 5 on the 800 × 600 screen, it
        // views x from −6.67 to 6.67 and y from −5 to 5.
        var cam = new GameObject("Camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
    }

    [Fact]
    public void EachLevelBallLaunchesCountsBubbleHitsAndWinsAtItsCount()
    {
        for (int i = 0; i < 6; i++)
        {
            // The load clears the previous level's objects but not the counts. Each level uses its
            // own script type, so every count still starts at the 0 set by the constructor.
            SceneManager.LoadScene("BUBBLES_LEVEL_" + (i + 1));
            // Zeroed per level so that each win's ad request is checked on its own.
            AdmobVNTIS_Interstitial.shown = 0;
            var l = MakeLevel(Balls[i]);
            // A 90° turn about z: the quaternion product maps up (0, 1) to (−1, 0). The asserts
            // below expect the launch to follow it as (−3, 0) at speed 3.
            l.ball.transform.rotation = new Quaternion(0, 0, 0.7071068f, 0.7071068f);
            // Start runs in this first Step and launches the ball.
            Engine.Step(0.02f);
            var v = l.ball.GetComponent<Rigidbody2D>().velocity;
            Assert.Equal(-3, v.x, 3);
            Assert.Equal(0, v.y, 3);
            // A contact with an untagged object is not a hit, so the text stays null.
            Engine.Collide(l.ball, new GameObject("Wall"));
            Assert.Null(l.display.text);
            // Running n from 1 to Wins − 1 stops one hit short of the win. For level 1 that is 6
            // hits, giving "count :6".
            for (int n = 1; n < Wins[i]; n++) Engine.Collide(l.ball, l.bubbles);
            Assert.Equal("count :" + (Wins[i] - 1), l.display.text);
            Assert.False(l.youwon.activeSelf || l.wonSound.isPlaying);
            // The winning hit plays the win sound, shows youwon and hides destbal at once, while
            // won waits.
            Engine.Collide(l.ball, l.bubbles);
            Assert.True(l.wonSound.isPlaying && l.youwon.activeSelf && !l.destbal.activeSelf && !l.won.activeSelf);
            Engine.Step(1);
            Assert.True(l.won.activeSelf);
            // The save is stored under "<level>Done" with the level number as its value.
            Assert.Equal(i + 1, PlayerPrefs.GetInt((i + 1) + "Done"));
            Assert.NotEqual(0, AdmobVNTIS_Interstitial.shown);
        }
    }

    [Fact]
    public void WinFiresOnceAfterAWaitThatHoldsTheBubbleSoundAndStopsWhilePaused()
    {
        // CountingBall is level 2, which is won on its 10th hit.
        var l = MakeLevel(typeof(CountingBall));
        Engine.Step(0.02f);
        for (int n = 1; n < 10; n++) Engine.Collide(l.ball, l.bubbles);
        // Cleared so the test can tell whether the win plays the bubble sound again after its
        // wait.
        l.bubbleSound.isPlaying = false;
        // With timeScale 0, Step gives deltaTime 0 and Time.time stands still, so the win's wait
        // cannot run out.
        Time.timeScale = 0;
        Engine.Collide(l.ball, l.bubbles);
        // Five paused seconds add nothing to Time.time.
        Engine.Step(5);
        Assert.False(l.won.activeSelf || l.bubbleSound.isPlaying);
        Time.timeScale = 1;
        // The wait now runs out: won appears and the bubble sound plays.
        Engine.Step(1);
        Assert.True(l.won.activeSelf && l.bubbleSound.isPlaying);

        // The panels are hidden again and ads zeroed, so any second win would show up in the
        // checks below.
        l.youwon.SetActive(false);
        l.won.SetActive(false);
        AdmobVNTIS_Interstitial.shown = 0;
        // An 11th hit only advances the count and brings back neither panel nor an ad.
        Engine.Collide(l.ball, l.bubbles);
        Engine.Step(1);
        Assert.Equal("count :11", l.display.text);
        Assert.False(l.youwon.activeSelf || l.won.activeSelf);
        Assert.Equal(0, AdmobVNTIS_Interstitial.shown);
    }

    [Fact]
    public void HomeScreenShowsOnlyTheButtonsOfSavedLevels()
    {
        // Linked as the home scene links them, with every button starting hidden.
        var save = new GameObject("Levels").AddComponent<SAve_LEVEL>();
        var buttons = Enumerable.Range(1, 6).Select(i => Hidden("butv" + i)).ToArray();
        for (int i = 0; i < 6; i++) typeof(SAve_LEVEL).GetField("butv" + (i + 1)).SetValue(save, buttons[i]);
        // With no saves, Start leaves every button hidden.
        Engine.Step(0.02f);
        Assert.DoesNotContain(buttons, b => b.activeSelf);
        PlayerPrefs.SetInt("1Done", 1);
        // 2Done holds 5 rather than 2. The expected result hides butv3 while butv1, butv2 and
        // butv4 show, so a save whose value differs from its level shows no button.
        PlayerPrefs.SetInt("2Done", 5);
        PlayerPrefs.SetInt("3Done", 3);
        // The buttons are read again on a later frame, not only at Start.
        Engine.Step(0.02f);
        Assert.Equal(new[] { true, true, false, true, false, false }, buttons.Select(b => b.activeSelf));
    }

    [Fact]
    public void LevelAndHomeButtonsZeroTheCountsAndLoadTheirScene()
    {
        foreach (var (click, scene) in new[] { ("go_level", "BUBBLES_LEVEL_1"), ("go_level2", "BUBBLES_LEVEL_2"), ("go_level3", "BUBBLES_LEVEL_3"),
            ("go_level4", "BUBBLES_LEVEL_4"), ("go_level5", "BUBBLES_LEVEL_5"), ("go_level6", "BUBBLES_LEVEL_6"), ("go_HOME", "1_BUBBLES_SCENE_HOME") })
        {
            // Every count is set nonzero so the check can see each button zero all six.
            SetCounts(5);
            // A fresh BTN is made each time because the previous scene load killed the last one.
            typeof(BTN).GetMethod(click).Invoke(new GameObject("Buttons").AddComponent<BTN>(), null);
            Assert.Equal(new int[6], Counts());
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void RestartZeroesTheCountsAndReloadsTheLevelKeepingSaves()
    {
        SceneManager.LoadScene("BUBBLES_LEVEL_3");
        var btn = new GameObject("Buttons").AddComponent<BTN>();
        SetCounts(4);
        PlayerPrefs.SetInt("2Done", 2);
        btn.Rest_btn();
        // A killed object compares equal to null, so this shows that the reload cleared the scene.
        Assert.True(btn == null, "the level's objects are rebuilt");
        Assert.Equal("BUBBLES_LEVEL_3", SceneManager.GetActiveScene().name);
        Assert.Equal(new int[6], Counts());
        // Restart keeps the saves, unlike rest below.
        Assert.Equal(2, PlayerPrefs.GetInt("2Done"));
    }

    [Fact]
    public void ResetZeroesTheCountsWipesTheSavesAndReloads()
    {
        SceneManager.LoadScene("BUBBLES_LEVEL_2");
        var btn = new GameObject("Buttons").AddComponent<BTN>();
        SetCounts(4);
        PlayerPrefs.SetInt("1Done", 1);
        btn.rest();
        Assert.True(btn == null, "the scene's objects are rebuilt");
        Assert.Equal("BUBBLES_LEVEL_2", SceneManager.GetActiveScene().name);
        Assert.Equal(new int[6], Counts());
        // The saves are wiped, so the unset key reads as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("1Done"));
    }

    [Fact]
    public void RateAndFacebookButtonsOpenTheirPages()
    {
        var btn = new GameObject("Buttons").AddComponent<BTN>();
        btn.myRate();
        // openedURL keeps the last URL opened, and only its prefix is checked.
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
        btn.myFacebook();
        Assert.StartsWith("https://m.facebook.com/", Application.openedURL);
    }

    [Fact]
    public void PauseTogglesTheClockAndAsksForAnAd()
    {
        var btn = new GameObject("Buttons").AddComponent<BTN_PAUSE>();
        // Start runs before the presses.
        Engine.Step(0.02f);
        btn.pause();
        Assert.Equal(0, Time.timeScale);
        btn.pause();
        Assert.Equal(1, Time.timeScale);
        // From 0.5, pausing leaves the scale at 0.5. The toggle acts only on 0 and 1.
        Time.timeScale = 0.5f;
        btn.pause();
        Assert.Equal(0.5f, Time.timeScale);
        // Each of the three presses asks for an ad.
        Assert.Equal(3, AdmobVNTIS_Interstitial.shown);
    }

    [Fact]
    public void GameOverFloorEndsTheGameWhenABubbleFalls()
    {
        var floor = new GameObject("Floor");
        var r = floor.AddComponent<Restaret>();
        r.someSound = floor.AddComponent<AudioSource>();
        r.Gameover = Hidden("Gameover");
        r.RestartPanel = Hidden("RestartPanel");
        // Tagged "Bubble", not the "Bubbles" tag the ball scripts count.
        var bubble = new GameObject("Bubble") { tag = "Bubble" };
        Engine.Step(0.02f);
        Engine.Collide(bubble, floor);
        // The falling bubble is destroyed at once, the sound plays, Gameover shows and the restart
        // panel still waits.
        Assert.True(bubble == null && r.someSound.isPlaying && r.Gameover.activeSelf && !r.RestartPanel.activeSelf);
        Assert.Equal(1, AdmobVNTIS_Interstitial.shown);
        // After 2 s the panel is still hidden; after 3 s in total it shows, so its delay lies
        // between the two.
        Engine.Step(2);
        Assert.False(r.RestartPanel.activeSelf);
        Engine.Step(1);
        Assert.True(r.RestartPanel.activeSelf);
    }

    [Fact]
    public void ShooterSpawnsACopyOfItsProjectileWhereItStands()
    {
        var shooter = new GameObject("Shooter").AddComponent<BallShooter>();
        shooter.lazi = new GameObject("lazi");
        shooter.transform.position = new Vector3(1, 2, 0);
        // A 180° turn about z. It is already unit length, so normalising on assignment leaves it
        // exactly equal for the check below.
        shooter.transform.rotation = new Quaternion(0, 0, 1, 0);
        shooter.shoots();
        // Copies are named after their original with "(Clone)" added.
        var shot = GameObject.Find("lazi(Clone)");
        Assert.Equal(new Vector3(1, 2, 0), shot.transform.position);
        Assert.Equal(new Quaternion(0, 0, 1, 0), shot.transform.rotation);
    }

    [Fact]
    public void ProjectileLeavesAHitEffectForASecondAndIsGone()
    {
        var shot = new GameObject("Shot");
        shot.transform.position = new Vector3(3, 4, 0);
        shot.AddComponent<Projectile>().hitParticleEffect = new GameObject("Spark");
        Engine.Collide(shot, new GameObject("Wall"));
        var effect = GameObject.Find("Spark(Clone)");
        Assert.True(shot == null);
        Assert.Equal(new Vector3(3, 4, 0), effect.transform.position);
        // The effect's timed destroy falls between 0.9 s and 1.1 s after the hit.
        Engine.Step(0.9f);
        Assert.True(effect != null);
        Engine.Step(0.2f);
        Assert.True(effect == null);
    }

    [Fact]
    public void BubbleContactsActOnlyOnBubbles()
    {
        var remover = new GameObject("Remover");
        remover.AddComponent<destball>();
        var fragile = new GameObject("Fragile");
        fragile.AddComponent<Destroyball>();
        var speaker = new GameObject("Speaker");
        var sound = speaker.AddComponent<Sound_player>().bubbleSound = speaker.AddComponent<AudioSource>();
        // The "Bubbles" tag, unlike "Bubble", triggers none of the three scripts.
        var other = new GameObject("Ball") { tag = "Bubbles" };
        foreach (var g in new[] { remover, fragile, speaker }) Engine.Collide(g, other);
        Assert.True(other != null && fragile != null && !sound.isPlaying);
        var bubbles = Enumerable.Range(0, 3).Select(_ => new GameObject("Bubble") { tag = "Bubble" }).ToArray();
        Engine.Collide(remover, bubbles[0]);
        Engine.Collide(fragile, bubbles[1]);
        Engine.Collide(speaker, bubbles[2]);
        // The remover destroys the bubble it touches, the fragile object destroys itself, and the
        // speaker plays its sound.
        Assert.True(bubbles[0] == null && fragile == null && sound.isPlaying);
    }

    [Fact]
    public void PaddlesFollowTheMouseWithinTheScreen()
    {
        MainCamera();
        GameObject Paddle<T>() where T : MonoBehaviour, new()
        {
            var p = new GameObject(typeof(T).Name);
            p.AddComponent<Rigidbody2D>();
            p.AddComponent<Renderer>().bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 1));
            p.AddComponent<T>();
            return p;
        }
        var knife = Paddle<knife_VS_Fruit_Countroller>().transform;
        var vertical = Paddle<VerticalMouseFollower>().transform;
        // An 800 x 600 screen over a camera of size 5 spans x -6.67..6.67 and y -5..5.
        Input.mousePosition = new Vector3(500, 360, 0);
        Engine.Step(0.02f);
        // The knife follows only x and the vertical follower only y; the other coordinate stays 0.
        Assert.Equal((1.667f, 0f), (MathF.Round(knife.position.x, 3), knife.position.y));
        Assert.Equal((0f, 1f), (vertical.position.x, MathF.Round(vertical.position.y, 3)));
        // The top-right corner maps to (6.67, 5). Each paddle stops half its 1-unit width inside,
        // at 6.167 and 4.5.
        Input.mousePosition = new Vector3(800, 600, 0);
        Engine.Step(0.02f);
        Assert.Equal(6.167f, knife.position.x, 3);
        Assert.Equal(4.5f, vertical.position.y, 3);
    }

    [Fact]
    public void DragOverADragsColliderRotatesFromTheHitPoint()
    {
        MainCamera();
        var knob = new GameObject("Knob") { tag = "Drags" };
        // The box spans −2 to 2 in x and y, so the ray cast from (1.67, 1) along +z hits it.
        knob.AddComponent<Collider>().bounds = new Bounds(Vector3.zero, new Vector3(4, 4, 2));
        var rotator = new GameObject("Rotator");
        rotator.AddComponent<MouseDragRotator>();
        Input.mousePosition = new Vector3(500, 360, 0);
        Engine.Step(0.02f);
        // With no button held, the rotation does not change.
        Assert.Equal(Quaternion.identity, rotator.transform.rotation);
        Input.mouseButtonHeld[0] = true;
        knob.tag = "Wall";
        Engine.Step(0.02f);
        // Holding the button over a collider not tagged "Drags" also leaves the rotation
        // unchanged.
        Assert.Equal(Quaternion.identity, rotator.transform.rotation);
        knob.tag = "Drags";
        Engine.Step(0.02f);
        // Hit at (1.67, 1): y = 1 is set and normalised, then x = 1.67 and normalised again.
        var q = rotator.transform.rotation;
        Assert.Equal((0.8575f, 0.3638f, 0f, 0.3638f), (MathF.Round(q.x, 4), MathF.Round(q.y, 4), q.z, MathF.Round(q.w, 4)));
    }

    [Fact]
    public void VelocityLimiterPullsSpeedTowardItsConstant()
    {
        var moving = new GameObject("Moving");
        var body = moving.AddComponent<Rigidbody>();
        // Speed 4 against a constant of 2.
        body.velocity = new Vector3(4, 0, 0);
        moving.AddComponent<VelocityLimiter>().constantSpeed = 2;
        var still = new GameObject("Still");
        var rest = still.AddComponent<Rigidbody>();
        still.AddComponent<VelocityLimiter>();
        Engine.Step(0.25f);
        // Over a 0.25 s step the speed moves a quarter of the way toward the constant: 4 + (2 − 4)
        // × 0.25 = 3.5.
        Assert.Equal(3.5f, body.velocity.x, 3);
        // A body at rest stays at rest.
        Assert.Equal(Vector3.zero, rest.velocity);
    }

    [Fact]
    public void ToastHandsItsMessageToTheAndroidClass()
    {
        Toast.showText("Saved", Toast.LENGTH_LONG);
        Assert.Equal("admob.admob", AndroidJavaObject.last.className);
        // LENGTH_LONG reaches the Android class as the value 1.
        Assert.Equal(new object[] { "Saved", 1 }, AndroidJavaObject.last.args);
    }
}
