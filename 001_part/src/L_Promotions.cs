/// <summary>
/// One entry of the promotion list.
/// </summary>
public class L_Promotions
{
}
