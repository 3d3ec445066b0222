// Replacement of the EZ GUI toolkit for this project: PackedSprite, an animated sprite (animations by name or index).
using UnityEngine;

public class PackedSprite : SpriteBase
{
	/// <summary>Plays the animation with this index; its completion delegate runs when it ends.</summary>
	public void PlayAnim( int index )
	{
		StartAnim( index, null );
	}

	/// <summary>Plays the animation with this name; its completion delegate runs when it ends.</summary>
	public void PlayAnim( string name )
	{
		StartAnim( -1, name );
	}

	/// <summary>Stops the current animation where it is; no completion delegate.</summary>
	public void StopAnim()
	{
		StopAnimTimer();
	}

	/// <summary>Shows the animation with this index as a still state.</summary>
	public void SetState( int index )
	{
		if( index == m_curAnimIndex && m_curAnimName == null && !IsAnimating() ) return;
		SetAnimStill( index, null );
	}

	public override string Describe()
	{
		if( m_hidden ) return "[hidden]";
		string anim = CurAnimText();
		return anim == null ? "[sprite]" : "[anim " + anim + "]";
	}
}
