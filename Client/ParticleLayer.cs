/*
 * Keeps a parented object layerhieght units toward a camera. It either moves the object from its
 * stored local position or, with scalehack, scales it about the camera. It also runs in edit mode.
 */
using System;
using UnityEngine;

[Serializable]
[ExecuteInEditMode]
public class ParticleLayer : MonoBehaviour
{
	public Camera myCamera;
	public float layerhieght;
	public bool scalehack;
	private Vector3 position;
	private Transform theParent;

	public virtual void LateUpdate()
	{
		if (myCamera != null)
		{
			GameObject camGameobject = myCamera.gameObject;
			Vector3 distance = camGameobject.transform.position - transform.position;
			float distmag = distance.magnitude;
			if (transform.parent)
			{
				// Acts only while the camera is farther than layerhieght, or when layerhieght is
				// negative.
				if (distmag > layerhieght || !(layerhieght >= 0))
				{
					if (scalehack)
					{
						// Scale the camera to match the hieght of the particle layer
						transform.localScale = Vector3.one;
						transform.localPosition = Vector3.zero;
						theParent = transform.parent;
						transform.parent = myCamera.transform;
						// Reparenting keeps world transforms, so scaling the camera by (distmag -
						// layerhieght) / distmag, for example 0.8 for 10 and 2, pulls the object
						// toward it before the camera scale is reset.
						myCamera.transform.localScale = Vector3.one * (1 / distmag * (distmag - layerhieght));
						transform.parent = theParent;
						myCamera.transform.localScale = Vector3.one;
					}
					else
					{
						transform.position = (transform.parent.TransformPoint(position) + distance.normalized * layerhieght);
						// if parented move with the parent
					}
				}
			}
		}
	}
	
	public virtual void SetCamera( Camera value)
	{
		myCamera = value;
	}
	
	public virtual void SetLayerHeight( float value)
	{
		layerhieght = value;
	}
	
	public virtual void Main()
	{
		position = transform.localPosition;
	}
}
