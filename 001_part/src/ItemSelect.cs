/// <summary>
/// Item selection panel shown beside the recipe list.
/// </summary>
public class ItemSelect : UnityBehaviour
{
}
