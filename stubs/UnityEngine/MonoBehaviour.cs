// Stand-in of the Unity engine for this project: UnityEngine.MonoBehaviour (messages, coroutines, Invoke).
using System.Collections;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {

		internal bool m_awoken;
		internal bool m_live;       // OnEnable called and OnDisable not yet
		internal bool m_started;

		public Coroutine StartCoroutine( IEnumerator routine )
		{
			return Engine.StartCoroutine( this, routine, null );
		}

		public Coroutine StartCoroutine( string methodName )
		{
			IEnumerator routine = Engine.CallForEnumerator( this, methodName );
			if( routine == null ) return null;
			return Engine.StartCoroutine( this, routine, methodName );
		}

		public Coroutine StartCoroutine( string methodName, object value )
		{
			IEnumerator routine = Engine.CallForEnumerator( this, methodName, value );
			if( routine == null ) return null;
			return Engine.StartCoroutine( this, routine, methodName );
		}

		public void StopCoroutine( string methodName )
		{
			Engine.StopCoroutines( this, methodName );
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines( this, null );
		}

		public void Invoke( string methodName, float time )
		{
			Engine.Invoke( this, methodName, time );
		}

		public void CancelInvoke()
		{
			Engine.CancelInvoke( this, null );
		}

		public void CancelInvoke( string methodName )
		{
			Engine.CancelInvoke( this, methodName );
		}

		public bool IsInvoking( string methodName )
		{
			return Engine.IsInvoking( this, methodName );
		}
	}
}
