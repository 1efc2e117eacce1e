// Does the host's part that Unity and the game's scenes would do: lists the build's scenes, builds
// each scene's objects with their fields linked, then plays one level: `<level> <hits>`.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Arguments are the level, then the hit count. With none given it plays level 1 with 7 hits, which
// is the hit count at which the tests expect level 1 to be won. int.Parse throws on a non-number.
int level = args.Length > 0 ? int.Parse(args[0]) : 1;
int hits = args.Length > 1 ? int.Parse(args[1]) : 7;
// Indexed by buildIndex − 1, so its order must match the scene list built below: scene 1 gets
// BallLevel1 and scene 6 gets Ball_LEVEL_6.
var balls = new[] { typeof(BallLevel1), typeof(CountingBall), typeof(Ball_LEVEL_TRUE), typeof(Ball_LEVEL_4), typeof(Ball_LEVEL_5), typeof(Ball_LEVEL_6) };
// The sceneLoaded handler sets these on each load and the main steps read them. After a new scene
// loads they refer to its objects, not to the ones the load killed.
GameObject[] buttons = null;
GameObject ball = null, bubbles = null, youwon = null, won = null;
Text count = null;
BTN btn = null;

GameObject Hidden(string name)
{
    var g = new GameObject(name);
    g.SetActive(false);
    return g;
}

// GetField finds only public fields of this name. A misspelt name makes GetField return null, and
// SetValue then throws a NullReferenceException.
void Link(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

// DefaultIfEmpty yields "none" when no home button is active.
string Showing() => string.Join(" ", buttons.Where(b => b.activeSelf).Select(b => b.name).DefaultIfEmpty("none"));

// Home gets build index 0 and the levels get 1 to 6. These are the indices the handler tests and
// uses to pick from balls.
SceneManager.scenesInBuild.Add("1_BUBBLES_SCENE_HOME");
for (int i = 1; i <= 6; i++) SceneManager.scenesInBuild.Add("BUBBLES_LEVEL_" + i);
// LoadScene clears every object and then raises this at once, so a scene's objects exist as soon
// as LoadScene returns.
SceneManager.sceneLoaded += scene =>
{
    btn = new GameObject("Buttons").AddComponent<BTN>();
    if (scene.buildIndex == 0)
    {
        var save = new GameObject("Levels").AddComponent<SAve_LEVEL>();
        buttons = Enumerable.Range(1, 6).Select(i => Hidden("butv" + i)).ToArray();
        for (int i = 0; i < 6; i++) Link(save, "butv" + (i + 1), buttons[i]);
        return;
    }
    btn.gameObject.AddComponent<BTN_PAUSE>();
    ball = new GameObject("Ball");
    ball.AddComponent<Rigidbody2D>();
    var type = balls[scene.buildIndex - 1];
    // The script type is known only at run time, so AddComponent<T> is closed over it by
    // reflection. GameObject defines a single AddComponent, so GetMethod by name finds it.
    var script = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(ball, null);
    Link(script, "speed", 5f);
    Link(script, "Display", count = new GameObject("Count").AddComponent<Text>());
    Link(script, "wonSound", new GameObject("WonSound").AddComponent<AudioSource>());
    Link(script, "bubbleSound", new GameObject("BubbleSound").AddComponent<AudioSource>());
    Link(script, "youwon", youwon = Hidden("youwon"));
    Link(script, "won", won = Hidden("won"));
    // BallLevel1 calls this field destballa; the other ball scripts call it destbalal.
    Link(script, type == typeof(BallLevel1) ? "destballa" : "destbalal", new GameObject("destbal"));
    // The tests show that a contact with an object not tagged "Bubbles" leaves the count text
    // unset.
    bubbles = new GameObject("Bubbles") { tag = "Bubbles" };
};

SceneManager.LoadScene("1_BUBBLES_SCENE_HOME");
// The first Step runs Start on the home screen's scripts.
Engine.Step(0.02f);
Console.WriteLine("Home screen, level buttons showing: " + Showing());
// Level 1's handler is go_level; the others are go_level2 to go_level6. Pressing one loads that
// level, which replaces btn, ball and the rest through the handler.
typeof(BTN).GetMethod(level == 1 ? "go_level" : "go_level" + level).Invoke(btn, null);
// This Step runs Start on the level's scripts, which gives the ball its launch velocity.
Engine.Step(0.02f);
Console.WriteLine($"Level {level}: ball launched at velocity {ball.GetComponent<Rigidbody2D>().velocity}");
for (int i = 1; i <= hits; i++)
{
    // Each contact sends OnCollisionEnter2D to both objects, and the ball script writes "count :"
    // and the hit number into count.text.
    Engine.Collide(ball, bubbles);
    Console.WriteLine($"hit {i}: {count.text}");
}
// The won panel appears only after a wait, so one more second is stepped before the results are
// read. With fewer hits than the level needs, it stays hidden.
Engine.Step(1);
Console.WriteLine($"After 1 s: youwon {(youwon.activeSelf ? "shows" : "hidden")}, won {(won.activeSelf ? "shows" : "hidden")}; "
    + $"{level}Done = {PlayerPrefs.GetInt(level + "Done")}; ads asked for: {AdmobVNTIS_Interstitial.shown}");
// Going home loads the home scene again, and its new buttons are the ones Showing reads.
btn.go_HOME();
Engine.Step(0.02f);
Console.WriteLine("Home screen, level buttons showing: " + Showing());
