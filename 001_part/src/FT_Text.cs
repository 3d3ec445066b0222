using UnityEngine;

/// <summary>
/// The maker's text component. m_SettedText holds the text last set; ClippingRect is the world
/// rectangle outside which the text is cut.
/// </summary>
public class FT_Text : UnityBehaviour
{
	public string m_SettedText = "";

	Rect3D m_ClippingRect;

	public Rect3D ClippingRect
	{
		get { return m_ClippingRect; }
		set { m_ClippingRect = value; }
	}

	public void SetText( string text )
	{
		m_SettedText = text;
	}
}
