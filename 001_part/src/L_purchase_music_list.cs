/// <summary>
/// One entry of the purchase list pages.
/// </summary>
public class L_purchase_music_list
{
}
