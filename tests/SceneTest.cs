// The host's side for the tests: a cleared world with a main camera before each test, blank
// placeholder objects as the scenes hold them, and the player's taps and drags.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest() { NewScene(); }

    protected static void NewScene()
    {
        Host.Reset();
        Add<Camera>("Main Camera").gameObject.tag = "MainCamera";
    }

    protected static void Near(Vector3 expected, Vector3 actual, float within = 0.05f) =>
        Assert.True(Vector2.Distance(expected, actual) < within && System.Math.Abs(expected.z - actual.z) < within, $"expected {expected}, got {actual}");

    protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    protected static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Obj(name, parent, active).AddComponent<T>();

    /// <summary>NextBtn, four FinalParticles and ParSound, which every scene's finish uses.</summary>
    protected static void Finals()
    {
        Obj("NextBtn");
        var particles = Obj("FinalParticles");
        for (int i = 0; i < 4; i++) Add<ParticleSystem>("P" + i, particles);
        Add<AudioSource>("ParSound");
    }

    protected static bool Finished()
    {
        Host.Play(3);
        var particles = GameObject.Find("FinalParticles").transform;
        return GameObject.Find("NextBtn").transform.localPosition == new Vector3(3.62f, -2.47f, 0)
            && GameObject.Find("ParSound").GetComponent<AudioSource>().isPlaying
            && Enumerable.Range(0, 4).Any(i => particles.GetChild(i).GetComponent<ParticleSystem>().isPlaying);
    }

    /// <summary>Sets the pointer over a world point and sends the pointer message.</summary>
    protected static void Pointer(GameObject g, string message, Vector3 world)
    {
        var cam = Camera.main;
        var c = cam.transform.position;
        float height = 2 * cam.orthographicSize;
        Input.mousePosition = new Vector3(((world.x - c.x) / (height * cam.aspect) + 0.5f) * Screen.width, ((world.y - c.y) / height + 0.5f) * Screen.height, 0);
        g.SendMessage(message);
    }

    /// <summary>Presses the object where it is, drags it to a world point, plays a frame and lets go.</summary>
    protected static void Drag(GameObject g, Vector3 to)
    {
        Pointer(g, "OnMouseDown", g.transform.position);
        Pointer(g, "OnMouseDrag", to);
        Host.Play(1 / 60f);
        Pointer(g, "OnMouseUp", to);
    }
}
