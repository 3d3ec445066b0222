// Replacement of the EZ GUI toolkit for this project: UIListItem, a tappable item of a UIScrollList.
using UnityEngine;

public class UIListItem : AutoSpriteControlBase
{
	public override string Describe()
	{
		string common = DescribeCommon();
		return common ?? "[item]";
	}
}
