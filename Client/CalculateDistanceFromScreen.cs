/*
 * Every IntervalS seconds, measures the ground distance covered by the top edge of an iGUI image
 * and shows it in kilometres and nautical miles. The image's two top corners are turned into world
 * points through the satellite camera. From each point a ray is cast straight down to find the
 * ground below it. The two hit points are turned into coordinates, the distance between them is
 * calculated, and the labels are updated.
 */
using UnityEngine;

using System.Globalization;
using iGUI;

    public class CalculateDistanceFromScreen : MonoBehaviour
    {
        public LayerMask Mask;
        public iGUIImage Image;

        public float IntervalS = 0.50f;

        public iGUILabel LabelKm;
        public iGUILabel LabelNm;

        private Camera _camera;
        private float _lastUpdateTime;

        private void Start()
        {
            // The satellite camera is fetched once here, so the CameraManager singleton must
            // already exist when this component starts.
            _camera = UnitySingleton<CameraManager>.Instance.SateliteCamera;
        }

        private void Update()
        {
            if(Time.time - _lastUpdateTime > this.IntervalS)
            {
                // Top Left
                var topLeft = _camera.ScreenToWorldPoint(new Vector3(Image.rect.xMin, Screen.height - Image.rect.yMin,
                                                                           _camera.nearClipPlane));

                // Top Right
                var topRight = _camera.ScreenToWorldPoint(new Vector3(Image.rect.xMax, Screen.height - Image.rect.yMin, _camera.nearClipPlane));

                RaycastHit hTopLeft;
                RaycastHit hTopRight;

                // Each ray reaches at most 5000 units and only hits layers in Mask; if either ray
                // misses, the labels keep their previous text.
                if(Physics.Raycast(topLeft, -Vector3.up, out hTopLeft, 5000, Mask))
                {
                    if(Physics.Raycast(topRight, -Vector3.up, out hTopRight, 5000, Mask))
                    {
                        var coordTopLeft = hTopLeft.point.ToCoordinate();
                        var coordTopRight = hTopRight.point.ToCoordinate();

                        var distance = CoordinateHelper.CalculateDistanceInKm(coordTopLeft, coordTopRight, 1f);

                        LabelKm.label.text = string.Format("{0}{1}", Mathf.FloorToInt(distance).ToString(CultureInfo.InvariantCulture),
                            Language.Get("UNIT_TYPE_KM_SHORT"));
                        // 0.5399568 converts kilometres to nautical miles. Both values are
                        // floored, so 100.7 km is shown as 100 km and 54 nm.
                        LabelNm.label.text = string.Format("{0}{1}", Mathf.FloorToInt(distance * 0.5399568f).ToString(CultureInfo.InvariantCulture),
                            Language.Get("UNIT_TYPE_NAUTICAL_MILES_SHORT"));
                    }
                }
                // The timer is reset even when the raycasts miss, so the next attempt waits a full
                // interval.
                _lastUpdateTime = Time.time;
            }
        }
    }
