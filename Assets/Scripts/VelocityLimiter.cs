/*
 * After each frame's updates, eases the Rigidbody's velocity toward its current direction at
 * constantSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class VelocityLimiter : MonoBehaviour
{
	public float constantSpeed = 1.0f;
	public float smoothingFactor = 1.0f;
	
	public virtual void LateUpdate()
	{
		var currentVelocity = GetComponent<Rigidbody>().velocity;
		var desiredVelocity = currentVelocity.normalized * constantSpeed;
		// With deltaTime 0.02 and smoothingFactor 1, this closes 2% of the gap per frame; a still
		// body stays still.
		GetComponent<Rigidbody>().velocity = Vector3.Lerp(currentVelocity, desiredVelocity, Time.deltaTime * smoothingFactor);
	}
}
