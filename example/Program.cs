using System;
using System.Linq;
using UnityEngine;

// Plays the engine's part: builds the scene in code, sends Start and Update as the engine would,
// and prints what the scripts did. Usage: example [LEVEL] [KEYS] [DIRECTION], defaults 1, none, 1.
public static class Program
{
    // The marker groups in trackpathNumber's order: a=0 b=1 c=2 d=3 e=4 f=5 g=6 h=7 ee=8.
    public static readonly string[] groupNames = { "a", "b", "c", "d", "e", "f", "g", "h", "ee" };

    public static void Main(string[] args)
    {
        int level = args.Length > 0 ? int.Parse(args[0]) : 1;
        string keys = args.Length > 1 ? args[1] : "";
        int direction = args.Length > 2 ? int.Parse(args[2]) : 1;

        GameObject levelObject = BuildLevel(level);
        levelObject.SendMessage("Start");
        Stoper[] placed = Placed<Stoper>();
        Console.WriteLine($"Level {level}: {placed.Length} pieces placed");
        foreach (Stoper piece in placed)
            Console.WriteLine($"  {piece.gameObject.name} at {Show(piece.transform.position)} scale {Show(piece.transform.localScale)}");
        Console.WriteLine("Marker groups still found: " + groupNames.Count(group => GameObject.Find(group) != null));

        GateAnimation gate = BuildGate().GetComponent<GateAnimation>();
        gate.gameObject.SendMessage("Start");
        foreach (char key in keys)
            if (char.IsLetter(key) && Enum.TryParse(key.ToString(), out KeyCode held))
                Input.heldKeys.Add(held);
        gate.gameObject.SendMessage("Update");
        foreach (GameObject g in gate.lGate.Concat(gate.rGate))
            Console.WriteLine($"{g.name} gateOpen {g.GetComponent<Animator>().GetInteger("gateOpen")}");

        foreach (TrackSwitcher junction in new[] { Placed<TrackSwitcher>()[0], BuildJunction("unloaded junction").GetComponent<TrackSwitcher>() })
        {
            junction.ChangeTrack(direction);
            Console.WriteLine($"{junction.gameObject.name}: collider 0 {junction.collider[0].GetComponent<MeshCollider>().enabled}"
                + $", collider 1 {junction.collider[1].GetComponent<MeshCollider>().enabled}");
        }

        GameObject train = BuildTrain(true);
        train.SendMessage("Start");
        Rigidbody body = train.GetComponent<Rigidbody>();
        Console.WriteLine($"Train: maxAngularVelocity {body.maxAngularVelocity}, drag {body.drag}, angularDrag {body.angularDrag}");
        Console.WriteLine($"Layers 0 and 8 ignore each other: {Physics.GetIgnoreLayerCollision(0, 8)}; 8 and 8: {Physics.GetIgnoreLayerCollision(8, 8)}");
    }

    // The level object, its marker groups and its prefabs, as a level scene holds them.
    public static GameObject BuildLevel(int level)
    {
        GameObject levelObject = new GameObject("level");
        levelObject.AddComponent<CarGameplay>().currentlevel = level;
        levelObject.AddComponent<LoadTrain>();
        loadGameBg bg = levelObject.AddComponent<loadGameBg>();
        int markers = bg.trackT.SelectMany(row => row).Max(entry => int.Parse(entry.Split('_')[1])) + 1;
        bg.trackpathNumber = groupNames.Select((group, slot) => BuildMarkers(group, slot, markers)).ToArray();
        bg.PrefabsA = Prefabs("a"); bg.PrefabsB = Prefabs("b"); bg.PrefabsC = Prefabs("c");
        bg.PrefabsD = Prefabs("d"); bg.PrefabsE = Prefabs("e"); bg.PrefabsF = Prefabs("f");
        bg.PrefabsG = Prefabs("g"); bg.PrefabsH = Prefabs("h"); bg.PrefabsEe = Prefabs("ee");
        return levelObject;
    }

    // A marker group: markers with PathEditor variants 0 and 1 in turn, every third one mirrored.
    public static GameObject BuildMarkers(string group, int slot, int count)
    {
        GameObject markerGroup = new GameObject(group);
        for (int i = 0; i < count; i++)
        {
            GameObject marker = With<PathEditor>(group + "_" + i);
            marker.GetComponent<PathEditor>().currentTrack.TrackPrefabNumber = i % 2;
            marker.transform.position = new Vector3(slot * 10, 0, i * 10);
            marker.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
            if (i % 3 == 2)
                marker.transform.localScale = new Vector3(-1, 1, 2);
            marker.transform.SetParent(markerGroup.transform);
        }
        return markerGroup;
    }

    // Variant 0 a plain piece, variant 1 a junction piece.
    public static GameObject[] Prefabs(string prefix)
    {
        return new GameObject[] { With<Stoper>(prefix + " track"), BuildJunction(prefix + " junction") };
    }

    // A junction piece: a Stoper and a TrackSwitcher over two children that carry MeshColliders.
    public static GameObject BuildJunction(string name)
    {
        GameObject junction = With<Stoper>(name);
        TrackSwitcher switcher = junction.AddComponent<TrackSwitcher>();
        switcher.collider = new GameObject[] { With<MeshCollider>("branch 1"), With<MeshCollider>("branch 2") };
        foreach (GameObject branch in switcher.collider)
            branch.transform.SetParent(junction.transform);
        return junction;
    }

    // A gate object with GateAnimation over two left and two right gates.
    public static GameObject BuildGate()
    {
        GameObject gate = new GameObject("gate");
        GateAnimation gateAnimation = gate.AddComponent<GateAnimation>();
        gateAnimation.lGate = new GameObject[] { With<Animator>("lGate0"), With<Animator>("lGate1") };
        gateAnimation.rGate = new GameObject[] { With<Animator>("rGate0"), With<Animator>("rGate1") };
        return gate;
    }

    // A train with Rigidbody and TrainMoveScript, and the "TrainSpeedControl" object it looks for.
    public static GameObject BuildTrain(bool speedControl)
    {
        if (speedControl)
            With<TrainSpeedControl>("TrainSpeedControl");
        GameObject train = With<Rigidbody>("train");
        train.AddComponent<TrainMoveScript>();
        return train;
    }

    // The clones placed so far that carry a T, in the order they were placed.
    public static T[] Placed<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectsOfType<T>().Where(c => c.gameObject.name.EndsWith("(Clone)")).ToArray();
    }

    static GameObject With<T>(string name) where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<T>();
        return gameObject;
    }

    static string Show(Vector3 v)
    {
        return $"({v.x}, {v.y}, {v.z})";
    }
}
