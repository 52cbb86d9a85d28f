// Stand-ins for the engine's rendering (UnityEngine): renderers, materials, shaders, lights, particle
// emitters, render textures and GL keep their state and draw nothing. A renderer's bounds are its
// local bounds (what a plug-in set, else a point) placed by its transform; no particle is alive.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object
	{
		private Dictionary<string, Vector4> m_Properties = new Dictionary<string, Vector4>();

		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// <summary>A material from shader source; the source is kept as the shader's name.</summary>
		public Material(string contents) : this(Shader.Find(contents))
		{
		}

		/// <summary>A copy of the material, with its own properties.</summary>
		public Material(Material source) : this(source.shader)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			m_Properties = new Dictionary<string, Vector4>(source.m_Properties);
		}

		public bool HasProperty(string propertyName)
		{
			return propertyName == "_Color" || propertyName == "_MainTex" || m_Properties.ContainsKey(propertyName);
		}

		public void SetColor(string propertyName, Color color)
		{
			if (propertyName == "_Color")
			{
				this.color = color;
			}
			else
			{
				m_Properties[propertyName] = color;
			}
		}

		public void SetVector(string propertyName, Vector4 vector)
		{
			m_Properties[propertyName] = vector;
		}

		public void SetFloat(string propertyName, float value)
		{
			m_Properties[propertyName] = new Vector4(value, 0f, 0f, 0f);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			m_Properties[propertyName + "_ST"] = new Vector4(1f, 1f, offset.x, offset.y);
		}

		public bool SetPass(int pass)
		{
			return true;
		}
	}

	public class Renderer : Component
	{
		private bool m_Enabled = true;
		private Material m_Material;
		// Whether m_Material is this renderer's own: as in the engine, material gives the renderer
		// its own copy of a material it shares (one set, or one a copied renderer came with).
		[System.NonSerialized]
		private bool m_MaterialOwned;
		internal Bounds m_LocalBounds;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material(Shader.Find("Diffuse"));
				}
				else if (!m_MaterialOwned)
				{
					m_Material = new Material(m_Material);
				}
				m_MaterialOwned = true;
				return m_Material;
			}
			set
			{
				m_Material = value;
				m_MaterialOwned = false;
			}
		}

		public Material[] materials
		{
			get { return new Material[] { material }; }
			set { material = value.Length > 0 ? value[0] : null; }
		}

		public Bounds bounds
		{
			get
			{
				Matrix4x4 m = transform.localToWorldMatrix;
				Vector3 c = m_LocalBounds.center, h = m_LocalBounds.extents;
				Bounds b = new Bounds(m.MultiplyPoint3x4(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					b.Encapsulate(m.MultiplyPoint3x4(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z)));
				}
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class Light : Behaviour
	{
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public float minSize = 0.1f;
		public float maxSize = 0.1f;
		public bool useWorldSpace;

		public int particleCount { get { return 0; } }
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		private bool m_Created;

		public bool useMipMap;

		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
		}

		public bool Create()
		{
			m_Created = true;
			return true;
		}

		public bool IsCreated()
		{
			return m_Created;
		}

		public void Release()
		{
			m_Created = false;
		}
	}

	public sealed class GL
	{
		public const int LINES = 1;

		public static void PushMatrix()
		{
		}

		public static void PopMatrix()
		{
		}

		public static void LoadOrtho()
		{
		}

		public static void Color(Color c)
		{
		}

		public static void Begin(int mode)
		{
		}

		public static void Vertex(Vector3 v)
		{
		}

		public static void End()
		{
		}
	}
}
