// Stand-in of the Unity engine for this project: UnityEngine.AndroidJavaClass / AndroidJavaObject (no Java VM here: calls do nothing).
using System;

namespace UnityEngine {

	public class AndroidJavaObject : IDisposable {

		protected string m_className;

		public AndroidJavaObject( string className, params object[] args )
		{
			m_className = className;
		}

		public void Call( string methodName, params object[] args ) {}

		public T Call<T>( string methodName, params object[] args )
		{
			return default( T );
		}

		public T GetStatic<T>( string fieldName )
		{
			return default( T );
		}

		public void Dispose() {}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass( string className ) : base( className ) {}
	}
}
