using UnityEngine;

public class CarGameplay : MonoBehaviour
{
    // The level being played; counts from 1.
    public int currentlevel = 1;
    // Use this for initialization
    void Start()
    {
        // Nothing else starts the level's track.
        GetComponent<loadGameBg>().loadTrack();
    }
}
