/*
 * Pause button that flips Time.timeScale between 1 and 0 and requests an interstitial ad on every
 * press, both when pausing and when resuming.
 */
using UnityEngine;

public class BTN_PAUSE : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		AdmobVNTIS_Interstitial instance = AdmobVNTIS_Interstitial._get();
		if(instance != null)
		{
			instance.OnAdOpened+=callThisMethodWhenAdOpened;
		}
	}
	

    public  void pause()
    {

        // Any other time scale value is left unchanged.
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
        }
        else if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
		
		AdmobVNTIS_Interstitial._showInterstitialImmediately();


    }

	private void callThisMethodWhenAdOpened()
	{
	}
}
