using UnityEngine;

public class BrightnessControl : MonoBehaviour
{
	RefInt objectNumber;

	public void Setup(VectorLine line)
	{
		objectNumber = new RefInt(0);
		VectorManager.use.CheckDistanceSetup(transform, line, line.vertexColors[0], objectNumber);
		VectorManager.use.SetDistanceColor(objectNumber.i);
	}

	void OnBecameVisible()
	{
		VectorManager.use.oldDistances[objectNumber.i] = -1;	// Force the color to be recalculated (otherwise it might not "pop in" when the object becomes visible again)
		VectorManager.use.SetDistanceColor(objectNumber.i);
		VectorManager.use.isVisible3[objectNumber.i] = true;
	}

	void OnBecameInvisible()
	{
		VectorManager.use.isVisible3[objectNumber.i] = false;
	}

	void OnDisable()
	{
		if (VectorManager.use != null)
			VectorManager.use.DistanceRemove(objectNumber.i);
	}
}

public class RefInt
{
	public int             i;
	
	public RefInt(int value)
	{
		i = value;
	}
}
