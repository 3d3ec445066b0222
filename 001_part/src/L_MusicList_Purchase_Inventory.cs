/// <summary>
/// One entry of the purchase inventory pages.
/// </summary>
public class L_MusicList_Purchase_Inventory
{
}
