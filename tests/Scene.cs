using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Makes the objects that a scene would hold: the tests do the Unity player's part.
/// </summary>
static class Scene
{
    public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.position = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>A clickable object: a box 10 units in front of a camera at the origin, under screen point (x, y).</summary>
    public static GameObject Button(string name, float x, float y, GameObject parent = null)
    {
        GameObject go = Obj(name, x, y, 10, parent);
        go.AddComponent<BoxCollider>();
        return go;
    }

    public static GameObject Hidden(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, 0, 0, 0, parent);
        go.SetActive(false);
        return go;
    }

    public static Camera MainCamera()
    {
        return Obj("Main Camera", tag: "MainCamera").AddComponent<Camera>();
    }

    public static void Click(GameObject button)
    {
        Vector3 p = button.transform.position;
        Engine.Click(p.x, p.y);
        Engine.Step();
    }

    /// <summary>Sets every GameObject field of a script that the scene leaves empty to a new object named after it.</summary>
    public static void WireAll(MonoBehaviour script)
    {
        foreach (var f in script.GetType().GetFields())
            if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null) f.SetValue(script, Obj(f.Name));
    }
}
