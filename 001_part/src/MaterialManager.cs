using UnityEngine;

/// <summary>
/// Loads and frees the textures of the GUI material groups: one main group per scene part and the
/// sub groups of the contents screens.
/// </summary>
public class MaterialManager : O2Singleton<MaterialManager>
{
	public void LoadMainType( GlobalEnum.MainMaterialType type )
	{
	}

	public void LoadSubType( GlobalEnum.SubMaterialType type )
	{
	}

	public void UnLoad( GlobalEnum.SubMaterialType type, bool unloadUnused )
	{
	}
}
