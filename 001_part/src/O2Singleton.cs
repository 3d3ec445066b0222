using UnityEngine;

/// <summary>
/// Scene singleton of the framework. Ptr is the object that woke first, or else the first active
/// object of type T in the scene, found on first use; with none, a new object named after T is
/// made. It is cleared when that object is destroyed.
/// </summary>
public class O2Singleton<T> : UnityBehaviour where T : O2Singleton<T>
{
	static T s_Ptr = null;

	public static T Ptr
	{
		get
		{
			if( s_Ptr == null )
			{
				s_Ptr = (T)FindObjectOfType( typeof( T ) );
				if( s_Ptr == null )
				{
					s_Ptr = new GameObject( typeof( T ).Name ).AddComponent<T>();
				}
			}
			return s_Ptr;
		}
	}

	protected override void DoAwake()
	{
		if( s_Ptr == null )
		{
			s_Ptr = (T)this;
		}
	}

	protected override void DoOnDestroy()
	{
		if( (object)s_Ptr == (object)this )
		{
			s_Ptr = null;
		}
	}
}
