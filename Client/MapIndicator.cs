using UnityEngine;

public class MapIndicator : MonoBehaviour {
    public Color Color = Color.red;
    public float FadeTime; // The lower value the faster will fade.
    public float KillTime; // After this time the indicator will be destroyed.
    public Vector3 Position;
    public Vector2 MaxSize; // The max size of the indicator
    public Vector2 MinSize;
    Vector2 Size;
    private float _LifeTime; // internal counter
    private bool _Shrink;
    private Camera _SateliteCamera;

    // Use this for initialization
    void Start() {
        _SateliteCamera = UnitySingleton<CameraManager>.Instance.SateliteCamera;
    }

    // Update is called once per frame
    void Update() {
        _LifeTime += Time.deltaTime;
        if (_LifeTime >= KillTime) {
            Destroy(gameObject);
        }
    }

    void OnGUI() {
        GUI.depth = 100; // Make sure the Icon will be on top of the satelite map no matter what.

        bool isFading = KillTime - _LifeTime < FadeTime; // Are we still fading or do we stil lexpand?  

        // Set Alpha value if fading,
        if(isFading){
            Color.a = Mathf.Lerp(1, 0, 1 - (KillTime - _LifeTime)  / FadeTime);
        }

        // Size - bounce back and fort when fading out
        if (isFading) {
            Size = Vector2.Lerp(MaxSize, MinSize, 1 - (KillTime - _LifeTime) / FadeTime);
        }
        // Else up and up to max size.
        else {
            Size = Vector2.Lerp(MinSize, MaxSize, _LifeTime / (KillTime - FadeTime));
        }

        GUI.color = Color;

        // Convert world point to screen point, then create a rect
        Vector3 posOnScreen = _SateliteCamera.WorldToScreenPoint(Position);
        posOnScreen.y = Screen.height - posOnScreen.y; // Must invert

        Rect rect = new Rect((posOnScreen.x - (Size.x / 2)),
                                    (posOnScreen.y - (Size.y / 2)),
                                    Size.x,
                                    Size.y);

        GUI.DrawTexture(rect, UnitySingleton<GUIManager>.Instance.DetectionTexture, ScaleMode.ScaleToFit, true);
        GUI.color = Color.white;
    }
}
