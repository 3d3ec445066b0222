// Stand-in of the Unity engine for this project: coroutine types (YieldInstruction, Coroutine, WaitForSeconds, WaitForEndOfFrame).
using System.Collections;

namespace UnityEngine {

	public class YieldInstruction {}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal string m_methodName;
		internal bool m_done;
		internal bool m_running;
		internal int m_lastStepFrame = -1;
		internal object m_wait;          // what the last step yielded
		internal float m_waitUntil;
		internal Coroutine m_inner;
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal float m_seconds;
		public WaitForSeconds( float seconds ) { m_seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction {}
}
