/// <summary>
/// Pool of the song list items of the music list (a scene object of the GUI scene).
/// </summary>
public class MusicListPool : UnityBehaviour
{
}
