// Replacement of the EZ GUI toolkit for this project: Rect3D, a rectangle in 3D space given by three corners.
using UnityEngine;

public struct Rect3D
{
	Vector3 m_topLeft;
	Vector3 m_topRight;
	Vector3 m_bottomLeft;

	public Vector3 topLeft { get { return m_topLeft; } }
	public Vector3 topRight { get { return m_topRight; } }
	public Vector3 bottomLeft { get { return m_bottomLeft; } }
	public Vector3 bottomRight { get { return m_topRight + ( m_bottomLeft - m_topLeft ); } }
	public float width { get { return ( m_topRight - m_topLeft ).magnitude; } }
	public float height { get { return ( m_bottomLeft - m_topLeft ).magnitude; } }

	/// <summary>Sets the rectangle from its top-left, top-right and bottom-left corners.</summary>
	public void FromPoints( Vector3 tl, Vector3 tr, Vector3 bl )
	{
		m_topLeft = tl;
		m_topRight = tr;
		m_bottomLeft = bl;
	}

	/// <summary>Transforms the corners by an affine matrix (e.g. a transform's localToWorldMatrix).</summary>
	public void MultFast( Matrix4x4 matrix )
	{
		m_topLeft = matrix.MultiplyPoint3x4( m_topLeft );
		m_topRight = matrix.MultiplyPoint3x4( m_topRight );
		m_bottomLeft = matrix.MultiplyPoint3x4( m_bottomLeft );
	}
}
