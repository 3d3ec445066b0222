// Replacement of the EZ GUI toolkit for this project: EZAnchor (only its static vertical gap is used).
using UnityEngine;

public class EZAnchor : MonoBehaviour
{
	/// <summary>Vertical gap, in pixels, added when anchoring to the screen's top or bottom.</summary>
	public static float VGap;
}
