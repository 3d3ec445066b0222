/// <summary>
/// Pool of the song list items of the inventory (a scene object of the GUI scene), the items of
/// the music list under the inventory screen.
/// </summary>
public class InventoryMusicListPool : MusicListPool
{
}
