using UnityEngine;
using UnityEngine.UI;

public class Sound_player : MonoBehaviour {
    public AudioSource bubbleSound;
	// Use this for initialization
	void Start () {
		
	}
    /// <summary>
    /// Plays only for objects tagged Bubble; other contacts stay silent.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Bubble"))
        {
           bubbleSound.Play();
        }

        
    }
    // Update is called once per frame
    void Update () {
		
	}
}
