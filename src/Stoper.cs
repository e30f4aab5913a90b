using UnityEngine;

public class Stoper : MonoBehaviour
{
    public TrackValue trackValue;
    /// <summary>
    /// Called once the piece is placed: a junction piece is made ready for track changes and put on
    /// its default branch; a plain piece is left as it is.
    /// </summary>
    public void loadIngStopperSetUp()
    {
        TrackSwitcher trackSwitcher = GetComponentInChildren<TrackSwitcher>();
        if (trackSwitcher != null)
        {
            trackSwitcher.readyForTrackChange = true;
            trackSwitcher.ChangeTrack(trackSwitcher.defaultDirection);
        }
    }
}
