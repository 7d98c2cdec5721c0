// Stand-in for Unity's assets and built-in components: Sprite, Texture2D, Font, TextAsset,
// AudioClip and AudioSource (no sound device: playing only records state), Animator and legacy
// Animation playing placeholder clips whose AnimationEvents call methods by name, SpriteRenderer,
// the 2D physics parts (Rigidbody2D, Collider2D, BoxCollider2D, Physics2D) and Camera.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public int width { get; private set; }
        public int height { get; private set; }

        /// A blank (transparent) image of the texture's size, as PNG bytes.
        public byte[] EncodeToPNG()
        {
            // The texture's own pixels are never encoded here; Unity's EncodeToPNG writes the
            // pixel contents of the texture.
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            var header = new MemoryStream();
            WriteInt(header, width); WriteInt(header, height);
            header.Write(new byte[] { 8, 6, 0, 0, 0 });
            Chunk(png, "IHDR", header.ToArray());
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
                for (int y = 0; y < height; y++) z.Write(new byte[1 + width * 4]);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void WriteInt(Stream s, int v) { s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); }

        static void Chunk(Stream s, string type, byte[] data)
        {
            WriteInt(s, data.Length);
            var body = new byte[4 + data.Length];
            for (int i = 0; i < 4; i++) body[i] = (byte)type[i];
            data.CopyTo(body, 4);
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            WriteInt(s, (int)~crc);
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public float pixelsPerUnit { get; private set; }

        /// <summary>
        /// The pivot passed to Create is ignored, so these bounds are always centred on the
        /// sprite's origin; in Unity the pivot offsets them.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            return new Sprite { texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit, name = texture?.name ?? string.Empty };
        }
    }

    public sealed class Font : Object { }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public sealed class AudioClip : Object
    {
        /// <summary>
        /// In Unity a clip's length is read-only and comes from its audio data; here it is a
        /// writable field that starts at 1 second.
        /// </summary>
        public float length = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Mute;

        public AudioClip clip { get { return m_Clip; } set { m_Clip = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        bool m_Playing;
        float m_OneShotEnd;

        /// Playing its clip, or a one-shot clip for that clip's length.
        public bool isPlaying { get { return m_Playing || Time.time < m_OneShotEnd; } }

        /// <summary>
        /// Nothing here ever clears this flag, so isPlaying stays true after Play; in Unity a
        /// non-looping source stops once its clip has played to the end.
        /// </summary>
        public void Play() { m_Playing = m_Clip != null; }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { if (clip != null) m_OneShotEnd = Math.Max(m_OneShotEnd, Time.time + clip.length); }

        /// <summary>
        /// This does nothing here; Unity creates a temporary object with an AudioSource that plays
        /// the clip and then destroys it.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
    }

    public struct AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public sealed class AnimationClip : Object
    {
        public float length = 1f;
        readonly List<AnimationEvent> m_Events = new List<AnimationEvent>();

        public AnimationEvent[] events { get { return m_Events.ToArray(); } set { m_Events.Clear(); m_Events.AddRange(value); } }

        public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
    }

    /// A placeholder controller: its first clip plays when the Animator starts, and a trigger or
    /// bool set to true plays the clip of the same name, if there is one.
    public sealed class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];

        internal AnimationClip Clip(string name)
        {
            foreach (var c in animationClips) if (c.name == name) return c;
            return null;
        }
    }

    /// Plays one clip at a time, once, sending its events to the object's scripts.
    public abstract class ClipPlayer : Behaviour
    {
        AnimationClip m_Playing;
        float m_Time;

        internal void PlayClip(AnimationClip clip)
        {
            m_Playing = clip;
            m_Time = -1e-4f;
        }

        public bool isPlaying { get { return m_Playing != null; } }

        internal override void Tick(float dt)
        {
            var clip = m_Playing;
            if (clip == null) return;
            float from = m_Time;
            m_Time += dt;
            foreach (var e in clip.events)
                if (e.time > from && e.time <= m_Time && m_Playing == clip && !m_GameObject.m_Destroyed)
                    Engine.SendMessage(m_GameObject, e.functionName, null);
            if (m_Playing == clip && m_Time >= clip.length) m_Playing = null;
        }
    }

    public sealed class Animator : ClipPlayer
    {
        [SerializeField] RuntimeAnimatorController m_Controller;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; if (m_Live) PlayDefault(); }
        }

        void OnEnable() { PlayDefault(); }

        void PlayDefault()
        {
            if (m_Controller != null && m_Controller.animationClips.Length > 0) PlayClip(m_Controller.animationClips[0]);
        }

        /// <summary>
        /// This plays the clip named like the trigger at once; in Unity a trigger is a controller
        /// parameter, and which state plays depends on the controller's transitions.
        /// </summary>
        public void SetTrigger(string name)
        {
            var clip = m_Controller == null ? null : m_Controller.Clip(name);
            if (clip != null) PlayClip(clip);
        }

        public void SetBool(string name, bool value)
        {
            // A false value changes nothing here; Unity stores the bool parameter whichever value
            // it gets.
            if (value) SetTrigger(name);
        }
    }

    public sealed class Animation : ClipPlayer
    {
        [SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();

        public void AddClip(AnimationClip clip, string newName)
        {
            clip.name = newName;
            m_Clips.Add(clip);
        }

        public bool Play(string animation)
        {
            foreach (var c in m_Clips)
                if (c.name == animation) { PlayClip(c); return true; }
            Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
            return false;
        }
    }

    public sealed class SpriteRenderer : Component
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] Color m_Color = Color.white;

        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public Color color { get { return m_Color; } set { m_Color = value; } }

        public Bounds bounds
        {
            get
            {
                Vector3 size = m_Sprite == null ? Vector3.zero : m_Sprite.bounds.size;
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public sealed class Rigidbody2D : Component
    {
        [SerializeField] bool m_IsKinematic;
        [SerializeField] float m_GravityScale = 1f;
        Vector2 m_Velocity;

        public bool isKinematic { get { return m_IsKinematic; } set { m_IsKinematic = value; } }

        public void AddForce(Vector2 force)
        {
            // No mass is modelled here, so the force changes velocity as it would for a mass of 1;
            // Unity divides the force by the body's mass.
            if (!m_IsKinematic) m_Velocity += force * Time.fixedDeltaTime;
        }

        internal void Integrate(float dt)
        {
            if (m_IsKinematic) return;
            m_Velocity += Physics2D.gravity * m_GravityScale * dt;
            transform.position += (Vector3)(m_Velocity * dt);
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) Engine.s_IgnoredLayerPairs.Add(Engine.LayerPair(layer1, layer2));
            else Engine.s_IgnoredLayerPairs.Remove(Engine.LayerPair(layer1, layer2));
        }
    }

    public abstract class Collider2D : Behaviour
    {
        [SerializeField] bool m_IsTrigger;

        public bool isTrigger { get { return m_IsTrigger; } set { m_IsTrigger = value; } }

        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; !(t is null); t = t.m_Parent)
                    if (t.GetComponent(typeof(Rigidbody2D)) is Rigidbody2D rb) return rb;
                return null;
            }
        }

        protected abstract Vector2 LocalSize { get; }

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                // Rotation is ignored here; Unity's bounds enclose the rotated collider.
                return new Bounds(transform.position, new Vector3(Math.Abs(LocalSize.x * s.x), Math.Abs(LocalSize.y * s.y), 0));
            }
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;

        public Vector2 size { get { return m_Size; } set { m_Size = value; } }

        protected override Vector2 LocalSize { get { return m_Size; } }
    }

    public class Collision2D { }

    public sealed class Camera : Behaviour
    {
        [SerializeField] float m_OrthographicSize = 5f;

        public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
        public float aspect { get { return Screen.width / (float)Screen.height; } }

        void OnEnable() { Engine.s_Cameras.Add(this); }

        void OnDisable() { Engine.s_Cameras.Remove(this); }

        public static Camera main
        {
            get
            {
                foreach (var c in Engine.s_Cameras)
                    if (c.tag == "MainCamera") return c;
                return null;
            }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(d.x / (2 * m_OrthographicSize * aspect) + 0.5f, d.y / (2 * m_OrthographicSize) + 0.5f, d.z);
        }
    }
}
