/*
 * Each frame, after updates, turns the object toward the main camera when one exists.
 */
using System;
using UnityEngine;

[Serializable]
public class LookAtCamera : MonoBehaviour
{
	public virtual void LateUpdate()
	{
		Camera mainCamera = Camera.main;
		if (mainCamera)
		{
			transform.LookAt(mainCamera.transform);
		}
	}

	public virtual void Main()
	{
	}
}
