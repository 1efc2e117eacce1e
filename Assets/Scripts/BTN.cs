/*
 * Button handlers that zero the static hit counters of all six ball scripts before changing scene,
 * because static fields keep their values across scene loads. Each handler then reloads the
 * current scene, loads a named level or the home scene, or hands a URL to the platform.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BTN : MonoBehaviour
{
		

	void Start ()
	{
	}
	

    /// <summary>
    /// Full reset. Besides zeroing the counters, PlayerPrefs.DeleteAll erases every saved key,
    /// including the level-completion flags the ball scripts write, and then the active scene is
    /// reloaded by index.
    /// </summary>
    public void rest()
    {
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        BallLevel1.count = 0;
        CountingBall.count = 0;
        PlayerPrefs.DeleteAll();
        Application.LoadLevel(Application.loadedLevel);
       

    }
    /// <summary>
    /// Restarts the current scene but leaves PlayerPrefs alone, so completion flags survive.
    /// </summary>
    public void Rest_btn()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;
        Application.LoadLevel(Application.loadedLevel);


    }
    /// <summary>
    /// Without this zeroing a replayed level would break. BallLevel1.count left at 7 becomes 8 on
    /// the next hit, never equals 7 again, and so the win sequence never fires.
    /// </summary>
    public void go_level()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;
        SceneManager.LoadScene("BUBBLES_LEVEL_1");

    }
    public void go_level2()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;
        SceneManager.LoadScene("BUBBLES_LEVEL_2");

    }

    public void go_level3()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;

        SceneManager.LoadScene("BUBBLES_LEVEL_3");

    }

    public void go_level4()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;

        SceneManager.LoadScene("BUBBLES_LEVEL_4");

    }

    public void go_level5()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;

        SceneManager.LoadScene("BUBBLES_LEVEL_5");

    }

    public void go_level6()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;

        SceneManager.LoadScene("BUBBLES_LEVEL_6");

    }

    public void go_HOME()
    {
        CountingBall.count = 0;
        BallLevel1.count = 0;
        Ball_LEVEL_TRUE.count = 0;
        Ball_LEVEL_4.count = 0;
        Ball_LEVEL_5.count = 0;
        Ball_LEVEL_6.count = 0;

        // Uses the same counter reset as the level buttons, then returns to the home scene.
        SceneManager.LoadScene("1_BUBBLES_SCENE_HOME");

    }

    /// <summary>
    /// Both link buttons pass a fixed URL to Application.OpenURL.
    /// </summary>
    public void myRate()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.caldalor.bubblebreakspace");
	}

	public void myFacebook()
	{
        Application.OpenURL("https://m.facebook.com/ ");
	}

}
