// Stand-in for the Unity engine's built-in components (not Unity's code): no drawing, sound or
// physics, only the state the game's scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public Vector2 size;
        public Sprite sprite;
        public bool flipX;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        /// <summary>The last clip played as a one-shot (a stand-in's record of the sound).</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    /// <summary>Keeps the force and spin it is given; nothing moves it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 totalForce;
        public float angularVelocity;
        public bool simulated = true;
        public void AddForce(Vector2 force) { totalForce = new Vector2(totalForce.x + force.x, totalForce.y + force.y); }
    }

    public class Rigidbody : Component { }

    public class Collider : Behaviour { }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9f;
        public float orthographicSize = 5;

        /// <summary>The camera of the first active object tagged "MainCamera".</summary>
        public static Camera main => World.Find(World.roots, g => g.tag == "MainCamera" && g.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        /// <summary>Maps pixels of the screen onto the orthographic view centred on the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
        }
    }
}
