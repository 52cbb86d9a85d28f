// Stand-in for the ocean renderer plug-in: a calm sea whose surface lies at height 0 everywhere;
// it draws nothing.
using UnityEngine;

public class Ocean : MonoBehaviour
{
	public float specularPower;

	public float GetWaterHeightAtLocation(float x, float y)
	{
		return 0f;
	}
}
