// Stand-in for the engine's Matrix4x4 (UnityEngine): a 4x4 transform matrix (column vectors).

namespace UnityEngine
{
	public struct Matrix4x4
	{
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;
		public float m30, m31, m32, m33;

		public float this[int row, int column]
		{
			get
			{
				switch (row * 4 + column)
				{
					case 0: return m00; case 1: return m01; case 2: return m02; case 3: return m03;
					case 4: return m10; case 5: return m11; case 6: return m12; case 7: return m13;
					case 8: return m20; case 9: return m21; case 10: return m22; case 11: return m23;
					case 12: return m30; case 13: return m31; case 14: return m32; default: return m33;
				}
			}
			set
			{
				switch (row * 4 + column)
				{
					case 0: m00 = value; break; case 1: m01 = value; break; case 2: m02 = value; break; case 3: m03 = value; break;
					case 4: m10 = value; break; case 5: m11 = value; break; case 6: m12 = value; break; case 7: m13 = value; break;
					case 8: m20 = value; break; case 9: m21 = value; break; case 10: m22 = value; break; case 11: m23 = value; break;
					case 12: m30 = value; break; case 13: m31 = value; break; case 14: m32 = value; break; default: m33 = value; break;
				}
			}
		}

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				m.m00 = m.m11 = m.m22 = m.m33 = 1f;
				return m;
			}
		}

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m = identity;
			Vector3 xAxis = q * Vector3.right * s.x, yAxis = q * Vector3.up * s.y, zAxis = q * Vector3.forward * s.z;
			m.m00 = xAxis.x; m.m10 = xAxis.y; m.m20 = xAxis.z;
			m.m01 = yAxis.x; m.m11 = yAxis.y; m.m21 = yAxis.z;
			m.m02 = zAxis.x; m.m12 = zAxis.y; m.m22 = zAxis.z;
			m.m03 = pos.x; m.m13 = pos.y; m.m23 = pos.z;
			return m;
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 m = new Matrix4x4();
			for (int r = 0; r < 4; r++)
			{
				for (int c = 0; c < 4; c++)
				{
					m[r, c] = a[r, 0] * b[0, c] + a[r, 1] * b[1, c] + a[r, 2] * b[2, c] + a[r, 3] * b[3, c];
				}
			}
			return m;
		}

		public Vector3 MultiplyPoint3x4(Vector3 v)
		{
			return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z + m03, m10 * v.x + m11 * v.y + m12 * v.z + m13, m20 * v.x + m21 * v.y + m22 * v.z + m23);
		}

		public Vector3 MultiplyVector(Vector3 v)
		{
			return new Vector3(m00 * v.x + m01 * v.y + m02 * v.z, m10 * v.x + m11 * v.y + m12 * v.z, m20 * v.x + m21 * v.y + m22 * v.z);
		}

		public Vector3 MultiplyPoint(Vector3 v)
		{
			Vector3 p = MultiplyPoint3x4(v);
			float w = m30 * v.x + m31 * v.y + m32 * v.z + m33;
			return w != 0f && w != 1f ? p / w : p;
		}

		public Matrix4x4 inverse
		{
			get
			{
				double[,] a = new double[4, 8];
				for (int r = 0; r < 4; r++)
				{
					for (int c = 0; c < 4; c++)
					{
						a[r, c] = this[r, c];
					}
					a[r, r + 4] = 1;
				}
				for (int c = 0; c < 4; c++)
				{
					int pivot = c;
					for (int r = c + 1; r < 4; r++)
					{
						if (System.Math.Abs(a[r, c]) > System.Math.Abs(a[pivot, c]))
						{
							pivot = r;
						}
					}
					if (System.Math.Abs(a[pivot, c]) < 1e-12)
					{
						return new Matrix4x4();
					}
					for (int k = 0; k < 8; k++)
					{
						double t = a[c, k]; a[c, k] = a[pivot, k]; a[pivot, k] = t;
					}
					double d = a[c, c];
					for (int k = 0; k < 8; k++)
					{
						a[c, k] /= d;
					}
					for (int r = 0; r < 4; r++)
					{
						if (r != c && a[r, c] != 0)
						{
							double f = a[r, c];
							for (int k = 0; k < 8; k++)
							{
								a[r, k] -= f * a[c, k];
							}
						}
					}
				}
				Matrix4x4 m = new Matrix4x4();
				for (int r = 0; r < 4; r++)
				{
					for (int c = 0; c < 4; c++)
					{
						m[r, c] = (float)a[r, c + 4];
					}
				}
				return m;
			}
		}

		public static bool operator ==(Matrix4x4 a, Matrix4x4 b)
		{
			for (int i = 0; i < 16; i++)
			{
				if (a[i / 4, i % 4] != b[i / 4, i % 4])
				{
					return false;
				}
			}
			return true;
		}

		public static bool operator !=(Matrix4x4 a, Matrix4x4 b) { return !(a == b); }

		public override bool Equals(object other)
		{
			return other is Matrix4x4 && this == (Matrix4x4)other;
		}

		public override int GetHashCode()
		{
			return m00.GetHashCode() ^ m11.GetHashCode() ^ m03.GetHashCode() ^ m13.GetHashCode();
		}
	}
}
