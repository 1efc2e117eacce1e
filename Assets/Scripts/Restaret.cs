/*
 * Ends the round when an object tagged "Bubble" hits this one. It plays a sound, destroys the
 * bubble, shows the game-over object and requests an interstitial ad. The restart panel appears
 * 2.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Restaret : MonoBehaviour

{
   

    public AudioSource someSound;
    public GameObject Gameover;
    public GameObject RestartPanel;
    // Use this for initialization
    void Start () {

        AdmobVNTIS_Interstitial instance = AdmobVNTIS_Interstitial._get();
        if (instance != null) instance.OnAdOpened += callThisMethodWhenAdOpened;
    }

    public IEnumerator OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Bubble"))
        {
            someSound.Play();
            // The bubble is destroyed before the wait, so only this object's coroutine continues.
            Destroy(col.gameObject);
            Gameover.SetActive(true);

            AdmobVNTIS_Interstitial._showInterstitialImmediately();


            yield return new WaitForSeconds(2.5f);

            RestartPanel.SetActive(true);
        }
    }
    private void callThisMethodWhenAdOpened()
    {
        
    }
}
