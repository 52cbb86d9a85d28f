// Stand-ins for the engine's coroutine yield values (UnityEngine): a coroutine that yields null
// resumes next frame, one that yields WaitForSeconds after that much game time, WaitForEndOfFrame
// at the end of the frame, a Coroutine when that coroutine has finished, and an AsyncOperation (a
// scene load, an asset request) when it is done.
using System.Collections;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class AsyncOperation : YieldInstruction
	{
		internal bool m_Done;

		public bool isDone { get { return m_Done; } }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal int frame;
		internal float resumeTime;
		internal bool endOfFrame;
		internal Coroutine waitingOn;
		internal AsyncOperation waitingOnOperation;
		internal string methodName;
	}
}
