/// <summary>
/// Set while the player drags the rewind slider, so the rewind objects stop recording.
/// </summary>
public class OnTenter1
{
    public static bool rewindBool;
}
