/*
 * Launches its ball along its local up axis at speed and counts hits on "Bubbles"-tagged objects
 * in a static counter. The seventh hit shows the win screens, saves "1Done" and requests an
 * interstitial.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using UnityEngine.UI;
public class BallLevel1 : MonoBehaviour {



	void Start(){
		gameObject.GetComponent<Rigidbody2D>().velocity = transform.up * speed;
		AdmobVNTIS_Interstitial instance = AdmobVNTIS_Interstitial._get();
		if(instance != null)
		{
			instance.OnAdOpened+=callThisMethodWhenAdOpened;
		}
	}
	public static int count = 0;

	public float speed;

	public GameObject youwon;

	public GameObject won;

	public GameObject destballa;

	public Text Display;

	public AudioSource wonSound;

	public AudioSource bubbleSound;


	
	/// <summary>
	/// Unity runs this IEnumerator as a coroutine. On the winning hit, the one-second wait
	/// therefore also delays bubbleSound until after won appears and the ad is requested.
	/// </summary>
	public IEnumerator OnCollisionEnter2D(Collision2D col)
    {
		if (col.gameObject.CompareTag("Bubbles"))
        {
			count++;
			Display.text = "count :" + count;          
			if (count == 7)
			{
				wonSound.Play();
				youwon.SetActive(true);
				destballa.SetActive(false);
				yield return new WaitForSeconds(1f);
				won.SetActive(true);
				PlayerPrefs.SetInt("1Done",1);

				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
		   
			bubbleSound.Play();

		}
		
	}

	private void callThisMethodWhenAdOpened()
	{
	}
}
