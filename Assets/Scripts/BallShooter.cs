/*
 * Spawns a copy of the lazi prefab at this object's position and rotation.
 */
using UnityEngine;

public class BallShooter : MonoBehaviour {
    public GameObject lazi;
    public void shoots()
    {
        Instantiate(lazi, transform.position, transform.rotation);
    }
}
