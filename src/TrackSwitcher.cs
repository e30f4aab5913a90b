/*
 * Chooses between two track branches by enabling the MeshCollider on one of two objects and
 * disabling it on the other. Calls are ignored while readyForTrackChange is false.
 */
using UnityEngine;

public class TrackSwitcher : MonoBehaviour {
    public GameObject[] collider;
    public bool readyForTrackChange;
    public int defaultDirection = 1;
    public void ChangeTrack(int direction)
    {
        if (!readyForTrackChange)
        {
            return;
        }
        Debug.Log("direction : " + direction);
        if (direction == 1)
        {
            collider[0].GetComponent<MeshCollider>().enabled = true;
            collider[1].GetComponent<MeshCollider>().enabled = false;
        }

        else if (direction == 2)
        {
            collider[0].GetComponent<MeshCollider>().enabled = false;
            collider[1].GetComponent<MeshCollider>().enabled = true;
        }
        else
        {
            // Any direction other than 1 or 2 is retried with defaultDirection, so 0 with the
            // default of 1 enables collider[0].
            ChangeTrack(defaultDirection);
        }
    }
}
