/*
 * Each LateUpdate sets one texture's offset to UvAnimationRate times Time.time, so the texture
 * scrolls steadily; rate (1,0) at 2.5 s gives offset (2.5,0).
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour
{
    public int MaterialIndex;
    public Vector2 UvAnimationRate = new Vector2(1.0f, 0.0f);
    public string TextureName = "_MainTex";

    Vector2 uvOffset = Vector2.zero;
    private Renderer _Renderer;

    void Start()
    {
        _Renderer = renderer;
    }

    void LateUpdate()
    {
        uvOffset = (UvAnimationRate * Time.time); 
        if (_Renderer.enabled)
        {
            // materials returns this renderer's own instances, so objects sharing the material are
            // unaffected.
            _Renderer.materials[MaterialIndex].SetTextureOffset(TextureName, uvOffset);
        }
    }
}
