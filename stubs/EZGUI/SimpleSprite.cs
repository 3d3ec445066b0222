// Replacement of the EZ GUI toolkit for this project: SimpleSprite, a still sprite.
using UnityEngine;

public class SimpleSprite : SpriteRoot
{
	/// <summary>The project's own flag: the sprite's texture is stored at half size (set by GUI_Main and ContentsControl).</summary>
	public bool IsHalfTexture;
}
