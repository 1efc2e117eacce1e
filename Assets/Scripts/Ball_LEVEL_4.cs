/*
 * Hit-counting ball with a target of 33. Each "Bubbles" hit raises the static count and updates
 * Display, and only the 33rd hit runs the win sequence.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ball_LEVEL_4 : MonoBehaviour
{
    public Text Display;
    public AudioSource wonSound;
    public AudioSource bubbleSound;

    void Start()
    {
        // Sets the velocity once at start; after that the physics engine moves the ball.
        gameObject.GetComponent<Rigidbody2D>().velocity = transform.up * speed;
		AdmobVNTIS_Interstitial instance = AdmobVNTIS_Interstitial._get();
		if(instance != null)
		{
			instance.OnAdOpened+=callThisMethodWhenAdOpened;
		}
    }

    /// <summary>
    /// This is static, so it carries over between scene loads until BTN zeroes it. Because the
    /// check is ==, a value already past 33 never wins.
    /// </summary>
    public static int count = 0;

    public float speed;

    public GameObject youwon;

    public GameObject won;

    public GameObject destbalal;


    public IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Bubbles"))
        {
            count++;
            Display.text = "count :" + count;
            if (count == 33)
            {
                youwon.SetActive(true);
                destbalal.SetActive(false);
                wonSound.Play();
                yield return new WaitForSeconds(1f);
                won.SetActive(true);
                PlayerPrefs.SetInt("4Done",4);
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
            }
            bubbleSound.Play();

        }
		
	}

	private void callThisMethodWhenAdOpened()
	{
	}
}
