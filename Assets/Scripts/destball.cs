/*
 * Destroys any object tagged "Bubble" that collides with this one.
 */
using UnityEngine;

public class destball : MonoBehaviour {

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Bubble"))
        {
            Destroy(col.gameObject);
        }
    }
}
