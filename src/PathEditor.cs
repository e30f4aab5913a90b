using UnityEngine;

/// <summary>
/// What a track marker says about the piece spawned on it.
/// </summary>
[System.Serializable]
public class TrackValue
{
    // The variant to spawn from the prefix's prefab array.
    public int TrackPrefabNumber;
}

public class PathEditor : MonoBehaviour
{
    public TrackValue currentTrack = new TrackValue();
    /// <summary>
    /// Hands this marker's track value to the stopper of the piece spawned on it.
    /// </summary>
    public void SetTrackValue(Stoper stoper)
    {
        stoper.trackValue = currentTrack;
    }
}
