using UnityEngine;

/// <summary>
/// Reflection under a sprite (the maker's EZ GUI add-on): its offset below the sprite and its size.
/// </summary>
public class EZReflection : UnityBehaviour
{
	public float ReflectionOffset = 0.0f;
	public float ReflectionSize = 0.0f;
}
