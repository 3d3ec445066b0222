using UnityEngine;

/// <summary>
/// A one-line message shown over the screen until it is hidden.
/// </summary>
public class Navigator : UnityBehaviour
{
	public FT_Text m_Text;

	public void Show( string text )
	{
		gameObject.SetActiveRecursively( true );
		m_Text.SetText( text );
	}

	public void Hide( bool immediate )
	{
		gameObject.SetActiveRecursively( false );
	}
}
