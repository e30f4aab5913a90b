using UnityEngine;

public class LoadTrain : MonoBehaviour
{
    /// <summary>
    /// The row of loadGameBg.trackT that each level plays, indexed by currentlevel - 1.
    /// </summary>
    public int[] levelSuffle = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20 };
}
