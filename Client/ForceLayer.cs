/*
 * Waits DelayAfterStartS seconds after Start, then puts this GameObject on the layer whose name is
 * in Layer.
 */
using UnityEngine;
using System.Collections;

public class ForceLayer : MonoBehaviour {

    public string Layer;
    bool _LayerSet = false;

    public float DelayAfterStartS = 1f;

	// Use this for initialization
	IEnumerator Start () {
        yield return new WaitForSeconds(DelayAfterStartS);
        gameObject.layer = LayerMask.NameToLayer(Layer);
	}
}
