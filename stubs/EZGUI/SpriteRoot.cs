// Replacement of the EZ GUI toolkit for this project: SpriteRoot, the base of every sprite and control (size, color, hidden flag).
using UnityEngine;

/// <summary>
/// A sprite drawn on a quad. Nothing is drawn here: the sprite only keeps its state (hidden flag,
/// size, color, truncation, the texture given for pixel-to-UV mapping).
/// Like a sprite in a scene, it always has a renderer (with a blank material until art is given).
/// </summary>
[RequireComponent( typeof( Renderer ) )]
public class SpriteRoot : MonoBehaviour
{
	public float width;
	public float height;
	public Color color = Color.white;

	protected bool m_hidden;
	protected float m_truncateRight = 1.0f;
	protected Texture m_pixelToUVTexture;

	/// <summary>Hides (true) or shows (false) the sprite.</summary>
	public virtual void Hide( bool tf )
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public virtual void SetColor( Color c )
	{
		color = c;
	}

	/// <summary>Recomputes the size; without pixel data the width and height set by the caller are kept.</summary>
	public virtual void CalcSize()
	{
	}

	/// <summary>Shows only the left part of the sprite: 1 is whole, 0 is nothing (values are clamped).</summary>
	public void TruncateRight( float pct )
	{
		m_truncateRight = Mathf.Clamp( pct, 0.0f, 1.0f );
	}

	/// <summary>The texture whose pixel size maps the sprite's pixel coordinates to UVs.</summary>
	public void SetPixelToUV( Texture tex )
	{
		m_pixelToUVTexture = tex;
		CalcSize();
	}

	/// <summary>Host-only hook (not toolkit API): a short state string for the host's screen command.</summary>
	public virtual string Describe()
	{
		if( m_hidden ) return "[hidden]";
		return ( m_pixelToUVTexture != null ) ? "[sprite " + m_pixelToUVTexture.name + " " + m_pixelToUVTexture.width + "x" + m_pixelToUVTexture.height + "]" : "[sprite]";
	}
}
