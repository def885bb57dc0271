// Stand-in for Unity's built-in components and assets (renderers, 2D physics, Animator, AudioSource,
// ParticleSystem, Sprite, AudioClip, TextAsset, Material): not Unity, only what src/ calls. Nothing
// is drawn, simulated, heard or animated: each keeps what the scripts set on it so that the host, a
// test or the example can read it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public sealed class MeshRenderer : Renderer { }

    public sealed class Rigidbody2D : Component
    {
        /// <summary>Every force added, in order.</summary>
        public List<Vector2> addedForces { get; } = new List<Vector2>();

        public void AddForce(Vector2 force) => addedForces.Add(force);
    }

    public class Collider2D : Behaviour { }

    public sealed class CircleCollider2D : Collider2D { }

    public sealed class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        /// <summary>Whether Play was called.</summary>
        public bool playing { get; private set; }

        public void Play(int stateNameHash) => playing = true;

        public void SetInteger(string name, int value) => integers[name] = value;

        public int GetInteger(string name) => integers.TryGetValue(name, out int value) ? value : 0;
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        /// <summary>Plays the clip on a new "One shot audio" object at the position, as Unity does.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    /// <summary>An image read from Resources; its size is the image's pixels.</summary>
    public sealed class Sprite : Object
    {
        internal int width;
        internal int height;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public sealed class Material : Object
    {
        public Vector2 mainTextureOffset;
    }
}
