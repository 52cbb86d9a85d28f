/*
 * Floats a rigidbody on an Ocean by pushing at each local buoyancy point in proportion to the
 * point's height relative to the sampled water surface, damped by its vertical velocity. Start
 * finds an Ocean when none is assigned and sets the center of mass. FixedUpdate applies the
 * forces, and Update clamps the resulting tilt to maxRotation on each axis. Editor gizmos show the
 * points, their water heights and the center of mass.
 */
using UnityEngine;
using System;
using UnityScript.Lang;

[Serializable]
public class Buoyancy : MonoBehaviour
{
	public Ocean ocean;
	public Vector3[] buoyancyPoints;
	public Vector3 centerOfMass = new Vector3(0, -0.5f, 0);
	public Vector3 maxRotation = new Vector3(45, 0, 45);
	public float dampFactor = 0.5f;
	public float forceFactor = 10f;
	/// <summary>
	/// Last sampled water height. With no Ocean it keeps its previous value, zero at first, for
	/// every point.
	/// </summary>
	private float waterHeight;

	public virtual void  Start()
	{
		if (ocean == null)
		{
			GameObject go = GameObject.Find("Ocean");
			if (go != null)
			{
				ocean = go.GetComponent(typeof(Ocean)) as Ocean;
			}			
		}
		rigidbody.centerOfMass = centerOfMass;
	}
	
	public virtual void  Update()
	{
		// Euler angles lie in 0 to 360, so an angle is allowed when it is at most the limit or at
		// least 360 minus it. With a limit of 45, 60 clamps to 45 and 300 clamps to 315, and that
		// axis's angular velocity is zeroed.
		if (!(transform.eulerAngles.x <= maxRotation.x))
		{
			if (!(transform.eulerAngles.x >= 360 - maxRotation.x))
			{
				Vector3 angularVelocity = rigidbody.angularVelocity;
				angularVelocity.x = 0;
				rigidbody.angularVelocity = angularVelocity;
				float clamped = transform.eulerAngles.x < 180 ? maxRotation.x : 360 - maxRotation.x;
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.x = clamped;
				transform.eulerAngles = eulerAngles;
			}
		}
		if (!(transform.eulerAngles.y <= maxRotation.y))
		{
			if (!(transform.eulerAngles.y >= 360 - maxRotation.y))
			{
				Vector3 angularVelocity = rigidbody.angularVelocity;
				angularVelocity.y = 0;
				rigidbody.angularVelocity = angularVelocity;
				float clamped = transform.eulerAngles.y < 180 ? maxRotation.y : 360 - maxRotation.y;
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.y = clamped;
				transform.eulerAngles = eulerAngles;
			}
		}
		if (!(transform.eulerAngles.z <= maxRotation.z))
		{
			if (!(transform.eulerAngles.z >= 360 - maxRotation.z))
			{
				Vector3 angularVelocity = rigidbody.angularVelocity;
				angularVelocity.z = 0;
				rigidbody.angularVelocity = angularVelocity;
				float clamped = transform.eulerAngles.z < 180 ? maxRotation.z : 360 - maxRotation.z;
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.z = clamped;
				transform.eulerAngles = eulerAngles;
			}
		}
	}
	
	public virtual void  FixedUpdate()
	{
		// Mass is shared across the points and then scaled: mass 10, four points and forceFactor
		// 10 give 25 per unit of height difference.
		float buoyancyForce = rigidbody.mass / UnityScript.Lang.Extensions.get_length(buoyancyPoints) * forceFactor;
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(buoyancyPoints); i++)
		{
			Vector3 bPoint = buoyancyPoints[i];
			Vector3 pointPos = transform.TransformPoint(bPoint);
			float velocity = rigidbody.GetPointVelocity(pointPos).y;
			if (ocean)
			{
				waterHeight = ocean.GetWaterHeightAtLocation(pointPos.x, pointPos.z);
			}		
			// The force is applied along -up, so a point above water is pulled down and one below
			// is lifted. The velocity term opposes vertical motion.
			float force = buoyancyForce * (pointPos.y - waterHeight) + dampFactor * velocity;
			if ((pointPos.y - waterHeight) <= 0)
			{
				// Points at or below the surface get the extra gravity factor, so lift is much
				// stronger than the pull above it.
				force *= Physics.gravity.magnitude;
			}
			rigidbody.AddForceAtPosition( - Vector3.up * force, pointPos);
		}
	}
	
	public virtual void  OnDrawGizmosSelected()
	{
		if (enabled == false)
		{
			return;
		}
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(buoyancyPoints, null))
		{
			for (int i = 0; i < UnityScript.Lang.Extensions.get_length(buoyancyPoints); i++)
			{
				Vector3 bPoint = buoyancyPoints[i];
				Vector3 pointPos = transform.TransformPoint(bPoint);
				Gizmos.color = Color.red;
				Gizmos.DrawSphere(pointPos, 0.1f);
				if (ocean)
				{
					float waterHeight = ocean.GetWaterHeightAtLocation(pointPos.x, pointPos.z);
					Gizmos.color = Color.blue;
					Gizmos.DrawSphere(new Vector3(pointPos.x,waterHeight,pointPos.z), 0.1f);
				}
			}
		}
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.TransformPoint(centerOfMass), 0.1f);
	}

	public virtual void Main()
	{
	}
}
