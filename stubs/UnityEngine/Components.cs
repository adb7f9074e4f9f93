// Engine stand-in: plain replacements for the engine's built-in assets and components (sprites,
// renderers, audio, particles, animator, 2D physics bodies and colliders, camera). None draws,
// plays or simulates anything: each keeps the values set on it so that a host or a test can read
// them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Rect rect;
        public Sprite() { }
        public Sprite(string name, float width = 100, float height = 100) { this.name = name; rect = new Rect(0, 0, width, height); }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        public bool mute;
        public bool loop;
        bool playing;

        /// <summary>Clips that PlayClipAtPoint was asked to play, oldest first.</summary>
        public static readonly List<AudioClip> playedAtPoint = new List<AudioClip>();

        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Pause() { playing = false; }
        public void Stop() { playing = false; }
        /// <summary>
        /// Unlike Unity, which creates a temporary object to play the clip at that position, this
        /// stub only appends the clip to playedAtPoint and ignores the position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { playedAtPoint.Add(clip); }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
    }

    /// <summary>Remembers the triggers and bools set on it.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    /// <summary>A box of the given size around the object's position, for OverlapPoint.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// Unlike Unity, which tests the collider's real shape, this stub treats every collider as
        /// an unrotated box of size around position plus offset, so a PolygonCollider2D's points
        /// are ignored.
        /// </summary>
        public bool OverlapPoint(Vector2 point)
        {
            Vector2 c = (Vector2)transform.position + offset;
            return System.Math.Abs(point.x - c.x) <= size.x / 2 && System.Math.Abs(point.y - c.y) <= size.y / 2;
        }
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float mass = 1;

        /// <summary>Adds force × fixed step (over the mass) to the velocity.</summary>
        public void AddForce(Vector2 force) { velocity += force * (Time.fixedDeltaTime / mass); }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject;

        public Collision2D() { }
        public Collision2D(GameObject other) { gameObject = other; collider = other.GetComponent<Collider2D>(); }
    }

    /// <summary>An orthographic camera at its position, over Screen.width by Screen.height pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / HalfWidth * Screen.width / 2 + Screen.width / 2f,
                (p.y - c.y) / orthographicSize * Screen.height / 2 + Screen.height / 2f, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / (Screen.width / 2f) * HalfWidth,
                c.y + (p.y - Screen.height / 2f) / (Screen.height / 2f) * orthographicSize, c.z + p.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
    }
}
