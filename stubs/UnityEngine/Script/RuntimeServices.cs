// Stand-in for the engine's script runtime (Boo.Lang.Runtime): the equality the UnityScript
// compiler emits, which honours the engine's "destroyed object equals null".

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if ((lhs == null || lhs is UnityEngine.Object) && (rhs == null || rhs is UnityEngine.Object))
			{
				return (UnityEngine.Object)lhs == (UnityEngine.Object)rhs;
			}
			return Equals(lhs, rhs);
		}
	}
}
