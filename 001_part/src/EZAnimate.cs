using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays EZ GUI transitions on its own object (the maker's EZ GUI add-on). Transitions are added with
/// AddTransition and played by name or by index; playing one sets this object as its target.
/// </summary>
public class EZAnimate : UnityBehaviour
{
	// Serialized as the inspector's transition list, so an instance of a prefab has the prefab's.
	[SerializeField]
	List<EZTransition> m_Transitions = new List<EZTransition>();

	public void AddTransition( EZTransition transition )
	{
		m_Transitions.Add( transition );
	}

	/// <summary>
	/// The transition at index, or null when there is none.
	/// </summary>
	public EZTransition GetTransition( int index )
	{
		if( index < 0 || index >= m_Transitions.Count ) return null;
		return m_Transitions[ index ];
	}

	public void PlayAnim( int index )
	{
		Play( GetTransition( index ) );
	}

	public void PlayAnim( string name )
	{
		Play( m_Transitions.Find( t => t.name == name ) );
	}

	/// <summary>
	/// Running transitions jump to their end.
	/// </summary>
	public void StopAnim()
	{
		foreach( EZTransition transition in m_Transitions )
		{
			if( transition.IsRunning() )
			{
				transition.End();
			}
		}
	}

	void Play( EZTransition transition )
	{
		if( transition == null )
		{
			Debug.LogWarning( "[EZAnimate] " + gameObject.name + ": no such transition" );
			return;
		}
		transition.animationTargets = new GameObject[] { gameObject };
		transition.Start();
	}
}
