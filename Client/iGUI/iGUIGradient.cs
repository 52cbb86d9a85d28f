using UnityEngine;

namespace iGUI
{
    /// <summary>
    /// A gradient texture.
    /// </summary>
    public class iGUIGradient : iGUIElement
    {
        public Color startColor = Color.white;             // the starting color
        public Color endColor = Color.black;               // the ending color
        public float sharpness = 1.0f;       // in percentage, how abrupt should the transition be
        public float position = 0.5f;        // where should the transition happen
        public bool autoGraininess = true;    // whether graininess should be calculated automatically
        public float graininess = 0.0f;        // number of pixels a row may be shifted by, used to produce the grain effect

        [HideInInspector]
        [SerializeField]
        private Texture2D texture = null;
        private GUIStyle style = new GUIStyle();
        private float lastSharpness = 0;
        private float lastPosition = 0;
        private float lastGraininess = 0;
        private Rect lastRect = new Rect();
        private Color lastStartColor = Color.red;
        private Color lastEndColor = Color.red;
        private bool lastAutoGraininess = false;

        
        /// <summary>
        /// Refreshes the rect.
        /// </summary>
        public override void refreshRect()
        {
            base.refreshRect();
            if ((sharpness != lastSharpness) || (position != lastPosition) || (graininess != lastGraininess) || (lastAutoGraininess != autoGraininess) || (rect.height != lastRect.height) || (rect.width != lastRect.width) || (lastStartColor != startColor) || (lastEndColor != endColor))
            {
                refreshTexture();
            }
        }

        /// <summary>
        /// Refreshs the texture.
        /// </summary>
        private void refreshTexture()
        {
            // initial sanity checks
            if (position < 0)
            {
                position = 0;
            }
            else if (position > 1)
            {
                position = 1;
            }

            if (sharpness < 0.01f)
            {
                sharpness = 0.01f;
            }

            // dimensions of the texture 
            int height = Mathf.RoundToInt(rect.height);
            int width = Mathf.RoundToInt(rect.width / 3);

            // fix for zero boundary values
            if (height < 1)
            {
                height = 1;
            }
            if (width < 1)
            {
                width = 1;
            }

            
            Color[] pixels = new Color[height * width];         // the main pixel stack, flattened two-dimension array
            int swell = Mathf.RoundToInt((1 / sharpness) * height); // how many pixels in-between the upper and lower segments
            
            // calculate graininess
            if (autoGraininess)
            {
                graininess = findGraininess(findDistance(startColor, endColor)) * ((float)swell/(float)512) * (findAverage(startColor, endColor) + 1) * 0.5f;
            }

            int swellStart = Mathf.RoundToInt(position * height - ((float)swell / 2.0f)); // where transition starts
            int swellEnd = swellStart + swell; // where transition ends
            
            if (height < 1)
            {
                style.normal.background = null;
                return;
            }
            else if (texture == null)
            {
                texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
            }
            else 
            {
                // resize the texture to avoid memory leak
                texture.Resize(width, height);
            }
            
            Color[] subPixels = new Color[height];  // a row texture

            for (int i = 0; i < swellStart; i++)
            {
                // texture
                for (int j = 0; j < width; j++)
                {
                    // texture:
                    pixels[i * width + j] = endColor;
                }

                // subtexture:
                subPixels[i] = endColor;
            }
            
            for (int i = swellEnd; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    // texture
                    pixels[i * width + j] = startColor;
                }
                // subtexture
                subPixels[i] = startColor;
            }

            // calculate pixels within the transition area
            for (int i = swellStart; i < swellEnd; i++)
            {
                if (i > -1 && i < height)
                {
                    subPixels[i] = Color.Lerp(endColor, startColor, ((float)(i - swellStart)) / ((float)swell));
                }
            }

            // circle through the inner transition area
            for (int i = swellStart; i < swellEnd; i++)
            {
                if (i > -1 && i < height)
                {
                    for (int j = 0; j < width; j++)
                    {
                        // create graininess value for current pixel
                        int xGrain = Mathf.RoundToInt(Random.Range(-graininess,graininess));	// a random value within bounds
						int iNew = i + xGrain;
						
						// limit the grain within the texture's height
						if (iNew > -1 && iNew < height)
						{
	                        pixels[i*width+j] = subPixels[iNew];
							pixels[i*width+j].a = subPixels[i].a;
						}
						else
						{
	                        pixels[i*width+j] = subPixels[i];
						}
                    }
                }
            }

            texture.SetPixels(pixels);
            texture.Apply();
            style.normal.background = texture;
            style.border.left = width;
            style.border.right = width;
            lastPosition = position;
            lastSharpness = sharpness;
            lastGraininess = graininess;
            lastRect = rect;
            lastStartColor = startColor;
            lastEndColor = endColor;
            lastAutoGraininess = autoGraininess;
        }

        public void setSharpness(float sharpness)
        {
            this.sharpness = sharpness;
        }

        public void setPosition(float position)
        {
            this.position = position;
        }

        internal override void draw()
        {
            beforeDraw();
            GUI.Box(rect, "", style);
            base.draw();
        }

        /// <summary>
        /// Finds the distance.
        /// </summary>
        /// <returns>
        /// The distance.
        /// </returns>
        /// <param name='c1'>
        /// C1.
        /// </param>
        /// <param name='c2'>
        /// C2.
        /// </param>
        private static float findDistance(Color c1, Color c2)
        {
            return (Mathf.Abs(c1.r - c2.r) + Mathf.Abs(c1.g - c2.g) + Mathf.Abs(c1.b - c2.b)) / 3.0f;
        }

        /// <summary>
        /// Finds the graininess.
        /// </summary>
        /// <returns>
        /// The graininess.
        /// </returns>
        /// <param name='distance'>
        /// Distance.
        /// </param>
        private static float findGraininess(float distance)
        {
            if (distance < 0.09f)
            {
                return 20.0f;
            }

            if (distance < 0.25f)
            {
                float progress = distance - 0.09f;
                float range = 0.16f;
                return Mathf.Lerp(20.0f, 8.0f, progress / range);
            }

            if (distance < 0.33f)
            {
                float progress = distance - 0.25f;
                float range = 0.08000001f;
                return Mathf.Lerp(8.0f, 5.0f, progress / range);
            }

            if (distance < 0.50f)
            {
                float progress = distance - 0.33f;
                float range = 0.16999999f;
                return Mathf.Lerp(5.0f, 4.0f, progress / range);
            }

            if (distance < 1.0f)
            {
                float progress = distance - 0.5f;
                float range = 0.5f;
                return Mathf.Lerp(4.0f, 3.0f, progress / range);
            }

            return 3.0f;
        }

        /// <summary>
        /// Finds the average.
        /// </summary>
        /// <returns>
        /// The average.
        /// </returns>
        /// <param name='c1'>
        /// C1.
        /// </param>
        /// <param name='c2'>
        /// C2.
        /// </param>
        private static float findAverage(Color c1, Color c2)
        {
            return (c1.r + c2.r + c1.g + c2.g + c1.b + c2.b) / 6.0f;
        }
    }
}
