/// <summary>
/// Pool of the song list items of the music store (a scene object of the GUI scene).
/// </summary>
public class StoreMusicListPool : UnityBehaviour
{
}
