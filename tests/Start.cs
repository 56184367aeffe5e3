using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a clean engine, with the example's scenes registered and the scripts'
/// static fields cleared.
/// </summary>
public abstract class Start
{
    protected Start()
    {
        Engine.Reset();
        Scenes.Register();
        Random.InitState(7);
        UI.button = null;
        UI.butt = 0;
        UI.Click = 0;
        UI.TouchPad = false;
        Screen3.path = 0;
        Screen3.level = 0;
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static GameObject Box(string name, float x, float y = 0, float z = 0, float size = 1)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        g.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
        return g;
    }
}
