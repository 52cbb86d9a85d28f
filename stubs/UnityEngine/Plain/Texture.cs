// Stand-ins for the engine's textures and fonts (UnityEngine): they keep their size and pixels and
// show nothing.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8, ARGB32, RGB24, RGBA32
	}

	public enum TextureWrapMode
	{
		Repeat, Clamp
	}

	public enum FilterMode
	{
		Point, Bilinear, Trilinear
	}

	public enum ScaleMode
	{
		StretchToFill, ScaleAndCrop, ScaleToFit
	}

	public sealed class Font : Object
	{
	}

	public class Texture : Object
	{
		internal int m_Width = 1;
		internal int m_Height = 1;

		public TextureWrapMode wrapMode;
		public FilterMode filterMode = FilterMode.Bilinear;

		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		private Color[] pixels;

		public Texture2D() : this(1, 1)
		{
		}

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			pixels = new Color[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
			{
				pixels[y * m_Width + x] = color;
			}
		}

		public Color GetPixel(int x, int y)
		{
			return pixels[Mathf.Clamp(y, 0, m_Height - 1) * m_Width + Mathf.Clamp(x, 0, m_Width - 1)];
		}

		public void SetPixels(Color[] colors)
		{
			Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
		}

		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			pixels = new Color[width * height];
			return true;
		}

		public void Apply()
		{
		}

		/// <summary>Reads from the active render target, where nothing is drawn: the pixels read
		/// are clear.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					SetPixel(destX + x, destY + y, Color.clear);
				}
			}
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			ReadPixels(source, destX, destY);
		}
	}
}
