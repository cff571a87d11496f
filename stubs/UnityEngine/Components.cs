// Stand-in of the Unity engine (not Unity itself): drawn and played things keep their values only;
// nothing is drawn or played. 2D bodies and colliders, which the engine's frame moves and touches.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A blank placeholder picture.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A silent placeholder clip of a set length.</summary>
    public class AudioClip : Object
    {
        public float length { get; }
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public string sortingLayerName = "Default";
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class ParticleSystem : Component
    {
        public float startSize = 1;
        public float duration = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>The host's clips: what a trigger's clip sets on the object, then the method its event names.</summary>
        public readonly Dictionary<string, System.Action<GameObject>> TriggerClips = new Dictionary<string, System.Action<GameObject>>();
        public readonly Dictionary<string, string> TriggerEvents = new Dictionary<string, string>();

        /// <summary>The host's sprite frames, shown on the SpriteRenderer in turn.</summary>
        public Sprite[] Frames;
        public float FrameRate = 30;
        float time;

        public void SetTrigger(string name)
        {
            if (TriggerClips.TryGetValue(name, out var clip)) clip(gameObject);
            if (TriggerEvents.TryGetValue(name, out var method)) gameObject.SendMessage(method);
        }

        internal void Advance(float deltaTime)
        {
            if (Frames == null || Frames.Length == 0) return;
            time += deltaTime * speed;
            var renderer = GetComponent<SpriteRenderer>();
            if (renderer != null) renderer.sprite = Frames[(int)(time * FrameRate) % Frames.Length];
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class PolygonCollider2D : Collider2D { }
}
