/*
 * Builds a level's track by placing prefabs on marker objects that are already in the scene.
 * loadTrack picks a row of trackT for the current level. Each entry names a marker group and a
 * child marker within it. The marker's PathEditor chooses the prefab, and the clone copies the
 * marker's position, rotation and scale. After every entry is placed, the marker groups are
 * destroyed, so loadTrack can build a level only once while these markers exist.
 */
using UnityEngine;

public class loadGameBg : MonoBehaviour
{
    /// <summary>
    /// Each row is one track layout, and each entry has the form prefix_index. The prefix selects a
    /// marker group and a prefab array, and the index is the child position within that group.
    /// </summary>
    public string[][] trackT = new string[][] {
       new string[]{"c_0", "ee_0", "ee_1", "ee_2", "a_0", "a_1", "a_2", "a_3", "ee_3", "ee_4", "ee_5", "a_4", "a_13", "a_14", "a_15", "a_16", "e_0", "d_0", "e_1", "c_1", "a_17", "b_0", "h_0", "a_18", "a_19", "a_20", "a_25", "a_26", "a_27", "ee_6", "ee_7", "ee_8", "a_5", "a_6", "a_7", "a_11", "a_12", "ee_9", "ee_10", "ee_11"},
       new string[]{"c_0", "ee_0", "ee_1", "ee_2", "a_0", "a_1", "a_2", "a_3", "ee_3", "ee_4", "ee_5", "a_4", "a_13", "a_14", "a_15", "a_16", "e_0", "d_0", "e_1", "c_1"},
       new string[]{"c_1", "ee_7", "ee_10", "ee_11", "ee_8", "a_17", "b_0", "a_19", "a_20", "a_25", "a_26", "a_27"},
       new string[]{"ee_9", "d_1", "d_2", "ee_6", "a_7", "a_18", "c_1", "a_17", "a_25", "ee_7", "a_19", "a_20", "ee_10", "ee_11", "ee_8", "a_26", "a_27", "b_0", "h_0"},
       new string[]{"c_0", "ee_0", "ee_1", "ee_2", "a_0", "a_1", "a_2", "a_3", "ee_3", "ee_4", "ee_5", "a_4", "a_13", "a_14", "a_15", "a_16", "e_0", "d_0", "e_1", "c_1", "a_17", "a_25", "ee_7", "a_19", "a_20", "ee_10", "ee_11", "ee_8", "a_26", "a_27", "b_0"}
       ,new string[]{"h_6","a_24","b_9","b_10","c_3","ee_10","d_0","d_1","d_2","ee_11"},
       new string[]{"b_15","a_28","b_17","b_16","b_12","b_13","b_11","b_7","d_4","d_3","ee_5","ee_4","a_3","a_4","ee_2","b_6","b_5","ee_3","a_9","a_10","h_4"},
       new string[]{"ee_3","a_10","a_9","h_4","a_11","h_5","ee_6","ee_14","ee_15","ee_7","b_8","a_17","b_6","ee_9","d_5","ee_8","a_16","b_7","d_4","d_3","ee_5","ee_4","b_11","a_4","a_3","ee_2","b_5"},
       new string[]{"ee_4","ee_2","a_4","a_3","b_5","b_6","c_2","h_2","b_3","b_2","h_1","e_2","e_3","a_1","a_0","h_0","ee_1","ee_0","e_1","d_0","e_0","c_1","ee_11","d_2","d_1","ee_10"}
       ,new string[]{"ee_11","d_2","d_1","ee_10","c_3","b_9","b_10","a_24","h_6","ee_12","d_6","ee_13","a_27","ee_16","ee_17","a_32","ee_0","ee_1","h_7"}
        ,new string[]{"b_5","h_1","ee_7","a_17","a_18","a_13","d_11","ee_8","d_10","ee_11","ee_10","d_9","ee_9","a_16","a_14","a_15","ee_6","a_12","ee_5","d_6","ee_4","b_4","ee_3","ee_2","a_11","ee_0","d_1","ee_1","a_7"},
        new string[]{"ee_0","d_1","ee_1","a_7","e_5","d_5","e_6","a_9","a_10","e_4","d_4","d_3","d_2","e_3","a_6","a_1","e_0","d_0","e_1"},
        new string[]{"a_1","e_0","d_0","e_1","b_0","a_2","b_1","a_3","b_2","a_4","e_2","b_3","a_5","a_6"},
        new string[]{"a_1","e_0","d_0","e_1","b_0","a_2","b_1","a_3","b_2","a_4","e_2","b_3","a_5","d_3","d_2","a_6","d_4","e_4","a_9","a_10","e_6","d_5","e_5","a_7","ee_0","d_1","ee_1","e_3"},
        new string[]{"e_0","a_1","a_6","e_3","d_3","d_2","d_4","a_9","a_10","e_5","e_6","a_5","a_7","ee_0","ee_1","d_1","a_11","ee_3","ee_2","b_4","ee_4","d_6","ee_5","a_12","a_13","ee_6","a_16","a_14","a_15","ee_9","d_9","ee_10","ee_11","d_10","ee_8","a_17","a_18","ee_7","d_11","h_1","b_5","d_5","e_4"}
        ,new string[]{"e_0", "d_0", "e_1", "c_1", "a_17", "a_19", "a_20", "a_25", "a_26", "a_27", "ee_7", "ee_8", "ee_10", "ee_11", "ee_14", "a_28", "a_29", "ee_15", "ee_12", "ee_13", "a_30", "a_31", "ee_17", "ee_16", "ee_18", "ee_19", "a_34", "a_35", "a_32", "a_33", "a_15", "a_16"}
        ,new string[]{"e_0", "d_0", "e_1", "c_1", "a_17", "a_19", "a_20", "a_25", "a_26", "a_27", "ee_7", "ee_8", "ee_10", "ee_11", "ee_14", "a_28", "a_29", "ee_15", "ee_12", "ee_13", "a_30", "a_31", "ee_17", "ee_16", "ee_18", "ee_19", "a_34", "a_35", "a_32", "a_33", "a_15", "a_16", "b_0", "h_0", "a_18", "a_7", "ee_6", "a_5", "a_6", "a_11", "a_12", "ee_9"}
        ,new string[]{"e_0", "d_0", "e_1", "c_1", "a_17", "a_19", "a_20", "a_25", "a_26", "a_27", "ee_7", "ee_8", "ee_10", "ee_11", "ee_14", "a_28", "a_29", "ee_15", "ee_12", "ee_13", "a_30", "a_31", "ee_17", "ee_16", "ee_18", "ee_19", "a_34", "a_35", "a_32", "a_33", "a_15", "a_16"}
        ,new string[]{"ee_1", "d_1", "ee_0", "a_11", "ee_3", "ee_2", "b_4", "ee_4", "d_6", "ee_5", "a_12", "a_13", "ee_6", "a_16", "a_14", "a_15", "ee_9", "d_9", "ee_10", "ee_11", "d_10", "ee_8", "a_17", "a_18", "ee_7", "d_11", "ee_16", "d_12", "ee_13", "a_23", "a_24", "a_26", "a_21", "a_27", "ee_14", "d_13", "ee_15", "ee_17", "d_15", "ee_19", "a_25", "a_22", "ee_12", "d_14"}
        ,new string[]{"ee_1", "d_1", "ee_0", "a_11", "ee_3", "ee_2", "b_4", "ee_4", "d_6", "ee_5", "a_12", "a_13", "ee_6", "a_16", "a_14", "a_15", "ee_9", "d_9", "ee_10", "ee_11", "d_10", "ee_8", "a_17", "a_18", "ee_7", "d_11", "ee_16", "d_12", "ee_13", "a_23", "ee_18", "a_24", "a_26", "a_21", "a_27", "ee_14", "d_13", "ee_15", "ee_17", "d_15", "ee_19", "a_25", "a_22", "ee_12", "d_14"}
        ,new string[]{"b_5","h_1","ee_7","a_17", "a_18", "a_16", "a_14", "a_15", "ee_6", "a_12", "a_13", "ee_5", "d_6", "ee_4", "b_4", "ee_3", "ee_2", "a_11", "ee_0", "d_1", "ee_1", "a_7","e_5","d_5","e_6","a_9","a_10","e_4","d_4","d_3","d_2","e_3","a_6", "a_1", "e_0", "d_0", "e_1","b_0", "a_2", "b_1", "a_3", "b_2", "a_4", "e_2", "b_3", "a_5","ee_9","d_9","d_10","ee_10","ee_11","ee_8"}
    }
    ;
    /// <summary>
    /// There is one prefab array per prefix; every index a PathEditor returns must fall inside the
    /// matching array.
    /// </summary>
    public GameObject[] PrefabsA,PrefabsB,PrefabsC,PrefabsD,PrefabsE,PrefabsEe,PrefabsF,PrefabsG,PrefabsH;
    /// <summary>
    /// Marker group parents are looked up by fixed slot: a 0, b 1, c 2, d 3, e 4, f 5, g 6, h 7 and
    /// ee 8. Slot 7 must hold the h group.
    /// </summary>
    public GameObject[] trackpathNumber;
    CarGameplay carGameplay;
    LoadTrain loadTrain;
    GameObject[] trackPrefabs;
    public void loadTrack()
    {
        carGameplay = GetComponent<CarGameplay>();
        loadTrain = GetComponent<LoadTrain>();
        // currentlevel counts from 1, so level 1 reads levelSuffle[0]. The stored value is the row
        // of trackT that is used, which lets levels map to layouts in any order.
        int currentLevel =  loadTrain.levelSuffle[carGameplay.currentlevel - 1];
        for (int i = 0; i < trackT[currentLevel].Length; i++)
        {
            string data = trackT[currentLevel][i];
            // For "ee_10", separate holds "ee" and "10". An entry without an underscore would have
            // no separate[1], and int.Parse would then fail.
            string[] separate = data.Split('_');
            int trackPathNumber;
            GameObject trackClone;
            


            // The chain compares whole prefixes, so "ee" and "e" do not collide. Any prefix that
            // matches none of the listed ones, including "h", falls through to slot 7. Example:
            // "ee_3" gives group 8.
            trackPathNumber = separate[0] == "a" ? 0 : separate[0] == "b" ? 1 : separate[0] == "c" ? 2 : separate[0] == "d" ? 3 : separate[0] == "e" ? 4 : separate[0] == "ee" ? 8 : separate[0] == "f" ? 5 : separate[0] == "g" ? 6 : 7;
            // This uses the same prefix order as the line above, so the marker group and the
            // prefab array always agree. Unmatched prefixes use PrefabsH.
            trackPrefabs = separate[0] == "a" ? PrefabsA : separate[0] == "b" ? PrefabsB : separate[0] == "c" ? PrefabsC : separate[0] == "d" ? PrefabsD : separate[0] == "e" ? PrefabsE : separate[0] == "ee" ? PrefabsEe : separate[0] == "f" ? PrefabsF : separate[0] == "g" ? PrefabsG : PrefabsH;
            PathEditor pathEditor = trackpathNumber[trackPathNumber].transform.GetChild(int.Parse(separate[1])).GetComponent<PathEditor>();

           // The marker's PathEditor decides which prefab variant to spawn; prefabNumber must be a
           // valid index into the chosen prefab array.
           int prefabNumber =  pathEditor.currentTrack.TrackPrefabNumber;
           // The clone is placed at the marker's world position and rotation. It is not parented
           // to the marker, so it remains after the marker groups are destroyed.
           trackClone =  Instantiate( //instantiate the bg
                    trackPrefabs[prefabNumber],
                    trackpathNumber[trackPathNumber].transform.GetChild(int.Parse(separate[1])).transform.position,trackpathNumber[trackPathNumber].transform.GetChild(int.Parse(separate[1])).transform.rotation
                    ) as GameObject;
           // The scale is copied from the marker with x forced positive, while y and z are kept as
           // they are. A marker scaled (-1, 1, 1) yields a clone scaled (1, 1, 1).
           Vector3 scale = new Vector3(Mathf.Abs(trackpathNumber[trackPathNumber].transform.GetChild(int.Parse(separate[1])).transform.localScale.x), trackpathNumber[trackPathNumber].transform.GetChild(int.Parse(separate[1])).transform.localScale.y, trackpathNumber[trackPathNumber].transform.GetChild(int.Parse(separate[1])).transform.localScale.z);
               trackClone.transform.localScale = scale;

                //setup the track value along with levelstructur of stopper
               Stoper theclonestopper = trackClone.GetComponent<Stoper>();
                // The PathEditor passes its track values to the clone's Stoper before
                // loadIngStopperSetUp runs, so the setup sees the values for this marker.
                pathEditor.SetTrackValue( theclonestopper);
                
              theclonestopper.loadIngStopperSetUp();
        }
        // This runs only after the loop, because every entry reads its marker from these groups.
        deleteExtraTrack();
    }
    /// <summary>
    /// Since the track structure is loaded along with the apropriate track so it is absolutly no use
    /// </summary>
    public void deleteExtraTrack()
    {
        // Destroying each group parent also removes all its child markers. Unity carries out
        // Destroy at the end of the current frame, not at once.
        for (int i = 0; i < trackpathNumber.Length; i++)
        {
            Destroy(trackpathNumber[i]);
        }
    }
}
