// Stand-in for the Unity engine: the components the scripts fetch. Each holds what is set on it;
// no physics, rendering or sound is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value)
        {
            textureOffsets[name] = value;
        }

        public Vector2 GetTextureOffset(string name)
        {
            return textureOffsets.GetValueOrDefault(name);
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float gravityScale { get; set; } = 1;
        public Vector2 totalForce { get; set; }

        public void AddForce(Vector2 force)
        {
            // In this stub, forces only add up in totalForce and never change velocity or
            // position. Unity's physics step applies them to the body.
            totalForce += force;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; }
        public Vector2 offset { get; set; }
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    /// <summary>A 2D contact as the host reports it to the object that owns otherCollider.</summary>
    public class Collision2D
    {
        public Collision2D(Collider2D collider, Collider2D otherCollider)
        {
            this.collider = collider;
            this.otherCollider = otherCollider;
        }

        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Collider : Component
    {
    }

    public struct ContactPoint
    {
        public ContactPoint(Collider thisCollider, Collider otherCollider, Vector3 point, Vector3 normal)
        {
            this.thisCollider = thisCollider;
            this.otherCollider = otherCollider;
            this.point = point;
            this.normal = normal;
        }

        public Collider thisCollider { get; }
        public Collider otherCollider { get; }
        public Vector3 point { get; }
        public Vector3 normal { get; }
    }

    public class Collision
    {
        public Collision(params ContactPoint[] contacts)
        {
            this.contacts = contacts;
        }

        public ContactPoint[] contacts { get; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.GetValueOrDefault(name) as bool? ?? false; }
        public float GetFloat(string name) { return parameters.GetValueOrDefault(name) as float? ?? 0; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    /// <summary>A disabled source does not play, as in the engine.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = enabled; }
        public void UnPause() { isPlaying = enabled; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; }

        /// <summary>The camera on the object tagged "MainCamera".</summary>
        public static Camera main
        {
            // Here any object tagged MainCamera counts, enabled or not. Unity's Camera.main
            // returns only the first enabled camera with that tag.
            get { return Engine.objects.Find(o => o.tag == "MainCamera")?.GetComponent<Camera>(); }
        }
    }
}
