/*
 * On its first collision of any kind, spawns a hit effect that is removed after one second, then
 * destroys itself.
 */
using UnityEngine;
public class Projectile : MonoBehaviour {

public GameObject hitParticleEffect;



public Rigidbody2D rig;

	int bounces;

	void OnCollisionEnter2D(Collision2D col) {

		bounces++;


			GameObject particle = Instantiate (hitParticleEffect, transform.position, Quaternion.identity);
			Destroy (particle, 1f);

		

		Destroy (gameObject); 

	}

}
