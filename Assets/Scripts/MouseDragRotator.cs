/*
 * While the left mouse button is held, rotates this object from where a main-camera ray through
 * the cursor hits a collider tagged Drags.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseDragRotator : MonoBehaviour
{
	private Ray ray;

	private RaycastHit hit;

	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit) && hit.collider.tag == "Drags")
			{
				float hitCoordinate = hit.point.y;
				Quaternion quat = transform.rotation;
				// The hit point's world y, then x, go straight into raw quaternion components, not
				// Euler angles.
				quat.y = hitCoordinate;
				transform.rotation = quat;
				hitCoordinate = hit.point.x;
				quat = transform.rotation;
				quat.x = hitCoordinate;
				transform.rotation = quat;
			}
		}
	}
}
