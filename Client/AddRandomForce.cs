/*
 * RunEffect pushes the rigidbody in its local space, using ForceMode, by a random vector that
 * ExtensionHelper.RandomVector builds from ForceVectorMin and ForceVectorMax, multiplied by Force.
 */
using UnityEngine;

public class AddRandomForce : MonoBehaviour {

    public ForceMode ForceMode;
    public float LifeTimeS = 10f;

    public Vector3 ForceVectorMin = Vector3.zero;
    public Vector3 ForceVectorMax = Vector3.one;
    public float Force = 1;
	// Use this for initialization
	void Start () {
	}

    void RunEffect()
    {
        rigidbody.AddRelativeForce(ExtensionHelper.RandomVector(ForceVectorMin, ForceVectorMax) * Force, ForceMode);
    }
}
