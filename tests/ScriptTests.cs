using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene, held keys and layers are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    [Theory]
    [InlineData(4)]
    [InlineData(8)]
    public void Start_places_each_entry_of_the_level_row_on_its_marker_and_destroys_the_markers(int level)
    {
        GameObject levelObject = Program.BuildLevel(level);
        loadGameBg bg = levelObject.GetComponent<loadGameBg>();
        // The row comes through levelSuffle; with its identity table, level 4 reads row 3.
        string[] row = bg.trackT[levelObject.GetComponent<LoadTrain>().levelSuffle[level - 1]];
        GameObject[][] prefabs = { bg.PrefabsA, bg.PrefabsB, bg.PrefabsC, bg.PrefabsD, bg.PrefabsE, bg.PrefabsF, bg.PrefabsG, bg.PrefabsH, bg.PrefabsEe };
        // Clones from earlier tests stay in the shared scene, and Placed lists them in scene
        // order, so Skip(before) below leaves only this Start's pieces.
        int before = Program.Placed<Stoper>().Length;

        levelObject.SendMessage("Start");

        // Matching placed[i] to row[i] expects the pieces to be placed in the row's order.
        Stoper[] placed = Program.Placed<Stoper>().Skip(before).ToArray();
        Assert.Equal(row.Length, placed.Length);
        Assert.Contains(row, entry => entry.StartsWith("h_"));
        Assert.Contains(row, entry => entry.StartsWith("ee_"));
        // No marker is named twice, so no two pieces lie on one spot.
        Assert.Equal(row.Length, placed.Select(p => p.transform.position).Distinct().Count());
        for (int i = 0; i < row.Length; i++)
        {
            string[] entry = row[i].Split('_');
            int slot = Array.IndexOf(Program.groupNames, entry[0]);
            // An entry such as "c_5" gives group slot 2 and child 5; BuildMarkers parents markers
            // in index order, so child 5 is marker c_5.
            Transform marker = bg.trackpathNumber[slot].transform.GetChild(int.Parse(entry[1]));
            TrackValue value = marker.GetComponent<PathEditor>().currentTrack;
            Transform piece = placed[i].transform;
            Assert.Equal(prefabs[slot][value.TrackPrefabNumber].name + "(Clone)", piece.gameObject.name);
            Assert.Equal(marker.position, piece.position);
            Assert.Equal(marker.rotation, piece.rotation);
            // Every third marker has scale (-1, 1, 2); its piece is expected at (1, 1, 2), with x
            // made positive.
            Assert.Equal(new Vector3(Math.Abs(marker.localScale.x), marker.localScale.y, marker.localScale.z), piece.localScale);
            // The piece must hold the marker's own TrackValue instance, not an equal copy.
            Assert.Same(value, placed[i].trackValue);
            TrackSwitcher junction = piece.GetComponent<TrackSwitcher>();
            if (junction != null)
            {
                Assert.True(junction.readyForTrackChange);
                // Instantiate remaps the collider array, so it points at the clone's own first
                // child rather than the prefab's.
                Assert.Same(piece.GetChild(0).gameObject, junction.collider[0]);
                Assert.True(Enabled(junction, 0));
                Assert.False(Enabled(junction, 1));
            }
        }
        // Find returns null only once each marker group has left the scene.
        Assert.All(Program.groupNames, group => Assert.Null(GameObject.Find(group)));
    }

    [Fact]
    public void Held_keys_A_B_C_set_gateOpen_1_2_0_on_every_gate()
    {
        GateAnimation gate = StartedGate();
        foreach ((KeyCode key, int value) in new[] { (KeyCode.A, 1), (KeyCode.B, 2), (KeyCode.C, 0) })
        {
            // A new set each pass means exactly one key is held per Update.
            Input.heldKeys = new HashSet<KeyCode> { key };
            gate.gameObject.SendMessage("Update");
            AssertGates(gate, value);
        }
        // Cleared so a later test does not start with C held.
        Input.heldKeys.Clear();
    }

    [Fact]
    public void gateState_sets_every_gate_and_no_held_key_leaves_it()
    {
        GateAnimation gate = StartedGate();
        gate.gateState(5);
        // With no key held, Update is expected to keep the 5.
        Input.heldKeys.Clear();
        gate.gameObject.SendMessage("Update");
        AssertGates(gate, 5);
    }

    [Fact]
    public void A_junction_that_no_stopper_set_up_ignores_ChangeTrack()
    {
        TrackSwitcher junction = Program.BuildJunction("junction").GetComponent<TrackSwitcher>();
        // No loadIngStopperSetUp ran, so both colliders keep Collider's default true.
        junction.ChangeTrack(2);
        Assert.True(Enabled(junction, 0) && Enabled(junction, 1));
    }

    [Fact]
    public void A_ready_junction_takes_1_and_2_and_any_other_value_takes_defaultDirection()
    {
        TrackSwitcher junction = Program.BuildJunction("junction").GetComponent<TrackSwitcher>();
        junction.GetComponent<Stoper>().loadIngStopperSetUp();
        junction.ChangeTrack(2);
        Assert.False(Enabled(junction, 0));
        Assert.True(Enabled(junction, 1));
        junction.ChangeTrack(1);
        Assert.True(Enabled(junction, 0));
        Assert.False(Enabled(junction, 1));
        junction.defaultDirection = 2;
        // 7 is neither 1 nor 2, so defaultDirection, now 2, decides the branch.
        junction.ChangeTrack(7);
        Assert.False(Enabled(junction, 0));
        Assert.True(Enabled(junction, 1));
    }

    [Fact]
    public void Train_Start_sets_the_rigidbody_and_the_layer_collisions()
    {
        GameObject train = Program.BuildTrain(true);
        // Pre-setting 8 and 8 as ignored shows that Start turns the pair back on, not merely
        // leaves it.
        Physics.IgnoreLayerCollision(8, 8, true);
        train.SendMessage("Start");
        Rigidbody body = train.GetComponent<Rigidbody>();
        Assert.Equal(200, body.maxAngularVelocity);
        Assert.Equal(1, body.drag);
        Assert.Equal(1, body.angularDrag);
        Assert.True(Physics.GetIgnoreLayerCollision(0, 8));
        Assert.False(Physics.GetIgnoreLayerCollision(8, 8));
    }

    [Fact]
    public void Train_Start_throws_without_a_TrainSpeedControl_object()
    {
        // Builders in other tests leave TrainSpeedControl objects; Find returns the first, so the
        // loop removes them one at a time.
        while (GameObject.Find("TrainSpeedControl") is GameObject left)
            UnityEngine.Object.Destroy(left);
        // SendMessage invokes with DoNotWrapExceptions, so the NullReferenceException arrives
        // unwrapped.
        Assert.Throws<NullReferenceException>(() => Program.BuildTrain(false).SendMessage("Start"));
    }

    static GateAnimation StartedGate()
    {
        GameObject gate = Program.BuildGate();
        gate.SendMessage("Start");
        return gate.GetComponent<GateAnimation>();
    }

    static void AssertGates(GateAnimation gate, int value)
    {
        Assert.All(gate.lGate.Concat(gate.rGate), g => Assert.Equal(value, g.GetComponent<Animator>().GetInteger("gateOpen")));
    }

    static bool Enabled(TrackSwitcher junction, int branch)
    {
        return junction.collider[branch].GetComponent<MeshCollider>().enabled;
    }
}
