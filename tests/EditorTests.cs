/*
 * Checks PathShow's gizmo preview, read back from the engine's recorded calls, and the output of
 * the Return debug key, caught by redirecting Console.Out.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EditorTests
{
    [Fact]
    public void PathPreviewJoinsTheChildrenInOrder()
    {
        Engine.Reset();
        GameObject path = Scene.Obj("path", 5, 5, 5);
        path.AddComponent<PathShow>();
        Scene.Obj("a", 0, 0, 0, path);
        Scene.Obj("b", 1, 0, 0, path);
        Scene.Obj("c", 1, 0, 2, path);
        Engine.DrawGizmos();
        // Lines join consecutive children in creation order, a to b and then b to c, with no line
        // closing back to a.
        Assert.Equal(new[] {
            "Gizmos.DrawLine (0.00, 0.00, 0.00) (1.00, 0.00, 0.00)",
            "Gizmos.DrawLine (1.00, 0.00, 0.00) (1.00, 0.00, 2.00)" }, Engine.Calls);
    }

    static string Output(Action run)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // Console.Out is restored even if run throws, so later output still reaches the real
        // console.
        try { run(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void DebugKeysLogAndSwitchOff()
    {
        Engine.Reset();
        GameObject heli = Scene.Obj("heli");
        var rotor = heli.AddComponent<HelliRotor>();
        heli.AddComponent<HelliEffect>();
        heli.AddComponent<BoxCollider>();
        var lovers = Scene.Obj("lovers").AddComponent<NewBehaviourScript1>();
        Engine.Step();
        Engine.Press(KeyCode.Return);
        string log = Output(() => Engine.Step());
        Assert.Equal(new[] { "Transform is here", "heli", "heli", "Tarin And velo in love" },
            log.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        // The same key press also switches off the rotor component and the collider.
        Assert.False(rotor.enabled || heli.GetComponent<BoxCollider>().enabled);

        lovers.newBeh.AddInlist();
        // AddInlist appends tarin0 to tarin4 after the entry already in the list.
        Assert.Equal(new object[] { "Tarin And velo in love", "tarin0", "tarin1", "tarin2", "tarin3", "tarin4" }, lovers.newBeh.arrayList.ToArray());
    }
}
