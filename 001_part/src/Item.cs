/*
 * Plain data structs: a recipe pairs a list of required items with one reward item.
 */
using System.Collections.Generic;

public struct ItemInfo
{
	public long m_nID;
	public string m_assetIndex;
	public bool m_bExist;
}

public struct RecipeData
{
	public long m_nID;
	public string m_strName;
	public List<ItemInfo> m_item;
	public ItemInfo m_reward;
}
