using UnityEngine;

/// <summary>
/// Loads and frees the textures of the GUI material groups: one main group per scene part and the
/// sub groups of the contents screens. There is no art here: each call logs the group it would
/// load or free.
/// </summary>
public class MaterialManager : O2Singleton<MaterialManager>
{
	public void LoadMainType( GlobalEnum.MainMaterialType type )
	{
		Debug.Log( "[MaterialManager] LoadMainType " + type );
	}

	public void LoadSubType( GlobalEnum.SubMaterialType type )
	{
		Debug.Log( "[MaterialManager] LoadSubType " + type );
	}

	public void UnLoad( GlobalEnum.SubMaterialType type, bool unloadUnused )
	{
		Debug.Log( "[MaterialManager] UnLoad " + type );
		if( unloadUnused )
			Resources.UnloadUnusedAssets();
	}
}
