/// <summary>
/// Pool of the song list items of the music store (a scene object of the GUI scene), the items of
/// the music list under the store screen.
/// </summary>
public class StoreMusicListPool : MusicListPool
{
}
