/*
 * Destroys its own object when it collides with anything tagged "Bubble".
 */
using UnityEngine;

public class Destroyball : MonoBehaviour {
	
	
	void OnCollisionEnter2D(Collision2D col) {

		if(col.gameObject.CompareTag("Bubble")){
			Destroy (gameObject); 
		}
	}
}
