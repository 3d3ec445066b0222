using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GUI camera helpers (the maker's EZ GUI add-on): the scale of the 640x960 base layout on this
/// screen, the world size of a pixel at a depth, and the collection of the GUI objects under a root.
/// </summary>
public static class EZCamera
{
	/// <summary>
	/// Set off HD in the lobby: sprites use their half-size textures.
	/// </summary>
	public static bool UseHalfTexture = false;

	public static Vector2 StaticBaseSize = new Vector2( 640, 960 );

	/// <summary>
	/// The scale at which the base layout fits the screen, short side to short side and long side to
	/// long side, whatever the orientation.
	/// </summary>
	public static float CameraScale
	{
		get
		{
			float baseShort = Mathf.Min( StaticBaseSize.x, StaticBaseSize.y );
			float baseLong = Mathf.Max( StaticBaseSize.x, StaticBaseSize.y );
			float screenShort = Mathf.Min( Screen.width, Screen.height );
			float screenLong = Mathf.Max( Screen.width, Screen.height );
			return Mathf.Min( screenShort / baseShort, screenLong / baseLong );
		}
	}

	/// <summary>
	/// World units per screen pixel at depth z: 1 with an orthographic camera (one unit is one pixel),
	/// else the width seen at that distance over the screen width.
	/// </summary>
	public static float GetPerspectiveScale( float z )
	{
		Camera cam = Camera.main;
		if( cam == null || cam.isOrthoGraphic ) return 1.0f;

		float distance = z - cam.transform.position.z;
		return 2.0f * distance / cam.projectionMatrix.m00 / Screen.width;
	}

	/// <summary>
	/// Adds every object under root, root included, to list; the inactive ones only when
	/// includeInactive.
	/// </summary>
	public static void GetAllGUIObject( GameObject root, ref List<GameObject> list, bool includeInactive = true )
	{
		foreach( Transform t in root.GetComponentsInChildren<Transform>( includeInactive ) )
		{
			list.Add( t.gameObject );
		}
	}

	/// <summary>
	/// Fits the GUI objects under root to the screen scale.
	/// </summary>
	public static void Rescale( GameObject root )
	{
	}

	public static void Rescale( ref List<GameObject> list )
	{
	}

	/// <summary>
	/// Re-sorts the draw order after objects were added.
	/// </summary>
	public static void Sort()
	{
	}
}
