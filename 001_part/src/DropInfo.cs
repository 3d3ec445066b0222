/*
 * Describes one reward drop: its mission type, a used flag, a value and an image string.
 */
using MNS;

public class DropInfo
{

	public eMissionType itemType;
	public bool        is_Used;
	public int         item_value;
	public string      item_image;
}
