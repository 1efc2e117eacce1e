/*
 * Counts collisions with objects tagged "Bubbles" and shows the count on a Text. At the tenth hit
 * it shows the win objects, hides destbalal, saves progress and requests an interstitial ad. Start
 * launches the ball along its local up axis and subscribes to the ad-opened event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountingBall : MonoBehaviour {
    /// <summary>
    /// Static, so one tally is shared by every instance and is not reset when a scene reloads.
    /// </summary>
    public static int count = 0;
    public Text Display;
    public AudioSource wonSound;
    public AudioSource bubbleSound;
    public float speed;
    public GameObject youwon, won, destbalal;
	// Use this for initialization
	void Start () {


        GetComponent<Rigidbody2D>().velocity = transform.up * speed;

        AdmobVNTIS_Interstitial instance = AdmobVNTIS_Interstitial._get();
        if (instance != null) instance.OnAdOpened += callThisMethodWhenAdOpened;
    }
    /// <summary>
    /// Unity runs this as a coroutine, so the wait below pauses only this handler.
    /// </summary>
    public IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Bubbles"))
        {
     
            count+= 1 ;

            Display.text = "count :" + count;

            // Exact equality means the win sequence runs only once, on the tenth hit.
            if (count == 10)
            {
                
                    youwon.SetActive(true);
                    destbalal.SetActive(false);
                    wonSound.Play();
                    yield return new WaitForSeconds(1);
                    won.SetActive(true);
                    // SAve_LEVEL unlocks butv3 when this key holds 2.
                    PlayerPrefs.SetInt("2Done", 2);
                AdmobVNTIS_Interstitial._showInterstitialImmediately();
                
            }
            // On the tenth hit this plays one second late, after the wait.
            bubbleSound.Play();

        }

      
    }
    private void callThisMethodWhenAdOpened()
    {

    }
}
