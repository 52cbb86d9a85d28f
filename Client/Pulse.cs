/*
 * Starts an iTween fade of this object toward AlphaTo when the component starts, repeating by
 * LoopType, and stops all iTweens on the object when the component is destroyed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Pulse : MonoBehaviour
{
    public float AlphaTo;
    public float Time = 0.5f;
    public iTween.EaseType EasingType = iTween.EaseType.easeInSine;
    public iTween.LoopType LoopType = iTween.LoopType.pingPong;

	void Start ()
	{
        iTween.FadeTo(this.gameObject, iTween.Hash("time", this.Time, "alpha", this.AlphaTo, "easetype", this.EasingType, "looptype", this.LoopType));
	}

    void OnDestroy()
    {
        if(this.gameObject != null)
            iTween.Stop(this.gameObject);
    }
}
