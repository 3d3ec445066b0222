/// <summary>
/// Pool of the song list items of the inventory (a scene object of the GUI scene).
/// </summary>
public class InventoryMusicListPool : UnityBehaviour
{
}
