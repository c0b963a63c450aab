// Stand-in for Unity's built-in components and assets: physics bodies and colliders (no simulation), Animator
// parameters, audio, particles, renderers, materials and shaders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
    }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7f;
        public Vector3 angularVelocity;

        /// <summary>
        /// The mode is ignored, and angular velocity changes at once rather than at the next
        /// physics step as in Unity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity += transform.rotation * torque * Time.deltaTime;
            float m = angularVelocity.magnitude;
            if (m > maxAngularVelocity) angularVelocity = angularVelocity * (maxAngularVelocity / m);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        internal Collision2D(GameObject other) => gameObject = other;
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        internal override void Copied() => parameters = new Dictionary<string, object>(parameters);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }
        public void Play() => isPlaying = true;
        /// <summary>
        /// The delay is ignored here, whereas Unity starts the clip after that many seconds.
        /// </summary>
        public void PlayDelayed(float delay) => isPlaying = true;
        public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    // A system with a duration stops by itself that many seconds after Play; with none it plays until Stop.
    public class ParticleSystem : Component
    {
        public float duration;
        bool playing;
        double startedAt;
        public bool isStopped => !playing || duration > 0f && Engine.time - startedAt >= duration - 1e-6;

        public void Play()
        {
            playing = true;
            startedAt = Engine.time;
        }

        public void Stop() => playing = false;
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        Material[] shared;
        public int sortingOrder;

        /// <summary>
        /// The same array is handed out on every read, whereas Unity returns a fresh copy of the
        /// array, with instanced materials, each time.
        /// </summary>
        public Material[] materials => shared ??= new[] { new Material(Shader.Find("Sprites/Default")) };

        public Material material { get => materials[0]; set => materials[0] = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class Material : Object
    {
        internal readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        public Vector2 mainTextureOffset;

        public Material(Shader shader) => name = shader.name;

        public void SetFloat(int nameID, float value) => floats[nameID] = value;
        public float GetFloat(int nameID) => floats.TryGetValue(nameID, out var v) ? v : 0f;
    }

    public class Shader : Object
    {
        static readonly string[] builtIn = { "Standard", "Sprites/Default", "Unlit/Color", "Unlit/Texture", "UI/Default" };
        internal static readonly List<string> properties = new List<string>();

        public static Shader Find(string name) => builtIn.Contains(name) ? new Shader { name = name } : null;

        public static int PropertyToID(string name)
        {
            if (!properties.Contains(name)) properties.Add(name);
            return properties.IndexOf(name);
        }
    }
}
