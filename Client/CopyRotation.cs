/*
 * Each LateUpdate sets this object's local rotation from the chosen world Euler axes of
 * CopyRotationFrom. Unchosen axes are zeroed and yaw is negated, so a source yaw of 30 gives -30.
 * ChangeMainTexture swaps the renderer's main texture.
 */
using UnityEngine;

public class CopyRotation : MonoBehaviour
{
    public Transform CopyRotationFrom;
    public bool CopyX = false;
    public bool CopyY = false;
    public bool CopyZ = false;

    void LateUpdate()
    {
        Vector3 rot = new Vector3(
            CopyX? CopyRotationFrom.eulerAngles.x : 0,
            CopyY?  - CopyRotationFrom.eulerAngles.y : 0,
            CopyZ? CopyRotationFrom.eulerAngles.z : 0);
        transform.localRotation = Quaternion.Euler(rot);
    }

    void ChangeMainTexture(Texture2D texture)
    {
        renderer.material.mainTexture = texture;
    }
}
