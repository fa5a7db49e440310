// Stand-in for Unity (UnityEngine): the engine components the game drives. Nothing is drawn,
// animated or heard: Animator, AudioSource, ParticleSystem, Camera, renderers, colliders and
// NavMeshAgent hold what is set on them. A Rigidbody moves by its velocity, forces and gravity
// each frame (Engine.Step); nothing collides.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name };
    }
    public class Texture : Object { public int width, height; }
    public enum TextureFormat { RGB24, RGBA32, ARGB32 }
    public class Texture2D : Texture
    {
        /// <summary>A blank texture, as a scene's serialized field holds one.</summary>
        Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        /// <summary>
        /// ReadPixels and Apply do nothing here, so the texture keeps no pixels, and EncodeToPNG
        /// gives an empty array where Unity gives the image's PNG bytes.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
        public byte[] EncodeToPNG() => new byte[0];
    }
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
    }
    public class PhysicMaterial : Object { public float bounciness, dynamicFriction, staticFriction; }
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
    }
    public class Font : Object { }
    public class Mesh : Object { }
    public class RuntimeAnimatorController : Object { }
    public class AnimationClip : Object { public float length; }

    public class AudioClip : Object
    {
        public float length;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
    }

    public class AudioSource : Behaviour
    {
        float startedAt = -1f;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, mute, playOnAwake = true;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public AudioClip LastOneShot { get; private set; }
        public bool isPlaying => startedAt >= 0f && (loop || Time.time - startedAt < (clip != null ? clip.length : 0f));
        /// <summary>
        /// The setter ignores the value, where Unity moves playback to that time; the getter counts
        /// from the last Play.
        /// </summary>
        public float time { get => startedAt >= 0f ? Time.time - startedAt : 0f; set { } }
        public void Play() => startedAt = Time.time;
        public void Stop() => startedAt = -1f;
        /// <summary>
        /// Pause forgets the position, so UnPause plays the clip from its start, while Unity
        /// resumes where it paused.
        /// </summary>
        public void Pause() => startedAt = -1f;
        public void UnPause() => Play();
        public void PlayOneShot(AudioClip clip) => LastOneShot = clip;
        public void PlayOneShot(AudioClip clip, float volumeScale) => LastOneShot = clip;
    }
    public class AudioListener : Behaviour
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public struct AnimatorStateInfo
    {
        internal int hash;
        public float normalizedTime;
        public float length;
        public int shortNameHash => hash;
        /// <summary>
        /// Both hashes come from the bare state name here, so they are equal; Unity's full path
        /// hash also takes in the layer.
        /// </summary>
        public int fullPathHash => hash;
        public bool IsName(string name) => Animator.StringToHash(name) == hash;
    }
    public struct AnimatorClipInfo { public AnimationClip clip; public float weight; }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }

    /// <summary>Holds its parameters and the last state asked for; no clip plays.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        readonly HashSet<int> triggers = new HashSet<int>();
        int state;
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public bool applyRootMotion;
        public AnimatorCullingMode cullingMode;
        public static int StringToHash(string name)
        {
            // This is the stub's own hash, not Unity's, so a hash written down as a number from
            // Unity need not match one computed here.
            unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; }
        }
        public void SetTrigger(string name) => triggers.Add(StringToHash(name));
        public void SetTrigger(int id) => triggers.Add(id);
        public void ResetTrigger(string name) => triggers.Remove(StringToHash(name));
        public void ResetTrigger(int id) => triggers.Remove(id);
        /// <summary>Whether a trigger was set and not reset: what a state machine would react to.</summary>
        public bool IsTriggerSet(int id) => triggers.Contains(id);
        public void SetFloat(string name, float value) => floats[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => floats[id] = value;
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public float GetFloat(int id) => floats.TryGetValue(id, out float v) ? v : 0f;
        public void SetBool(string name, bool value) => bools[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => bools[id] = value;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public bool GetBool(int id) => bools.TryGetValue(id, out bool v) && v;
        public void SetInteger(string name, int value) => ints[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => ints[id] = value;
        public int GetInteger(string name) => ints.TryGetValue(StringToHash(name), out int v) ? v : 0;
        public void Play(string stateName) => state = StringToHash(stateName);
        public void Play(string stateName, int layer, float normalizedTime) => Play(stateName);
        public void Play(int stateHash) => state = stateHash;
        public void Stop() { }
        /// <summary>
        /// normalizedTime is always 1 and length 0, as if the state had finished, while Unity's
        /// advance as the clip plays; a loop waiting for normalizedTime to reach 1 ends at once.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { hash = state, normalizedTime = 1f, length = 0f };
        /// <summary>
        /// Always empty here, where Unity lists the clips the current state plays.
        /// </summary>
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layer) => new AnimatorClipInfo[0];
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public float playbackSpeed = 1f;
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public void Play() => playing = true;
        public void Play(bool withChildren) => playing = true;
        public void Stop() => playing = false;
        public void Stop(bool withChildren) => playing = false;
        public void Pause() => playing = false;
        public void Clear() { }
        /// <summary>
        /// Does nothing, where Unity advances the particles by t seconds.
        /// </summary>
        public void Simulate(float t) { }
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }
    [Flags] public enum RigidbodyConstraints { None = 0, FreezeRotation = 112, FreezeAll = 126 }

    /// <summary>Moves its object by velocity, gravity and the forces added, once a frame.</summary>
    public class Rigidbody : Component
    {
        Vector3 pendingAcceleration, pendingVelocity;
        public Vector3 velocity, angularVelocity;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, detectCollisions = true, freezeRotation;
        public RigidbodyInterpolation interpolation;
        public RigidbodyConstraints constraints;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: pendingAcceleration += force / mass; break;
                case ForceMode.Acceleration: pendingAcceleration += force; break;
                case ForceMode.Impulse: pendingVelocity += force / mass; break;
                case ForceMode.VelocityChange: pendingVelocity += force; break;
            }
        }

        internal void Integrate(float dt)
        {
            if (isKinematic) { pendingAcceleration = pendingVelocity = Vector3.zero; return; }
            velocity += pendingVelocity + pendingAcceleration * dt;
            if (useGravity) velocity += Physics.gravity * dt;
            if (drag > 0f) velocity *= Mathf.Clamp01(1f - drag * dt);
            pendingAcceleration = pendingVelocity = Vector3.zero;
            transform.position += velocity * dt;
            if (angularVelocity.sqrMagnitude > 0f && (constraints & RigidbodyConstraints.FreezeRotation) == 0)
                transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * Mathf.Rad2Deg * dt, angularVelocity) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        public PhysicMaterial material = new PhysicMaterial();
        public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
    }
    public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }
    public class CapsuleCollider : Collider { public Vector3 center; public float radius = 0.5f, height = 2f; }
    public class MeshCollider : Collider { }
    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
        public Vector3 relativeVelocity;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }
    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        /// <summary>Nothing collides in the stand-in, so a ray hits nothing.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = default; return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) { hit = default; return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) { hit = default; return false; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
        public Rect rect = new Rect(0, 0, 1, 1);
        public int cullingMask = -1;
        /// <summary>The camera tagged MainCamera; a scene always has one, so one is made if none is there.</summary>
        public static Camera main
        {
            get
            {
                var go = GameObject.FindWithTag("MainCamera");
                if (go == null) { go = new GameObject("Main Camera") { tag = "MainCamera" }; }
                return go.GetComponent<Camera>();
            }
        }
        /// <summary>
        /// Both ignore the point they are given: the ray always leaves along the camera's forward,
        /// and every point maps to the screen's centre at its distance, where Unity projects
        /// through the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.forward);
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(Screen.width / 2f, Screen.height / 2f, Vector3.Distance(p, transform.position));
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material(), sharedMaterial;
        public Material[] materials = new Material[0];
        public int sortingOrder;
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public float startWidth, endWidth;
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetPosition(int i, Vector3 p) { if (i >= points.Length) positionCount = i + 1; points[i] = p; }
        public void SetVertexCount(int count) => positionCount = count;
        public void SetPositions(Vector3[] p) => points = (Vector3[])p.Clone();
        public Vector3 GetPosition(int i) => points[i];
    }
    public class TrailRenderer : Renderer
    {
        public float time;
        public bool emitting = true;
        public void Clear() { }
    }
    public class Light : Behaviour { public float intensity = 1f; public Color color = Color.white; }

    /// <summary>Unity's Social API: the local user of a phone that is not signed in to a games service.</summary>
    public static class Social
    {
        public class LocalUser { public bool authenticated; }
        public static LocalUser localUser { get; } = new LocalUser();
    }

    public class GUIStyleState { public Color textColor; }
    public class GUIStyle { public int fontSize; public GUIStyleState normal = new GUIStyleState(); }
    public class GUISkin { public GUIStyle button = new GUIStyle(), label = new GUIStyle(); }
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        /// <summary>
        /// Never pressed here; Unity's answers true in the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect r, string text) => false;
    }
    public static class GUILayout
    {
        public static bool Button(string text, params object[] options) => false;
        public class AreaScope : IDisposable { public AreaScope(Rect r) { } public void Dispose() { } }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerSnapshot : Object
    {
        public static AudioMixerSnapshot Current { get; private set; }
        /// <summary>
        /// The snapshot takes over at once, whatever time is given, where Unity blends to it over
        /// that time.
        /// </summary>
        public void TransitionTo(float timeToReach) => Current = this;
    }
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
    public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
}

namespace UnityEngine.AI
{
    /// <summary>Holds its destination and settings; it does not walk (no navigation mesh here).</summary>
    public class NavMeshAgent : Behaviour
    {
        Vector3 target;
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f;
        public bool updateRotation = true, updatePosition = true, isStopped, autoBraking = true;
        public Vector3 velocity;
        public int avoidancePriority = 50;
        public Vector3 destination { get => target; set => target = value; }
        /// <summary>
        /// Always answers true; Unity's answers false when the request fails, as off a navigation
        /// mesh.
        /// </summary>
        public bool SetDestination(Vector3 target) { this.target = target; return true; }
    }
}

namespace UnityEngine
{
    /// <summary>Form data for a web request; it holds its fields (nothing is sent from here).</summary>
    public class WWWForm
    {
        public readonly Dictionary<string, object> Fields = new Dictionary<string, object>();
        public void AddField(string name, string value) => Fields[name] = value;
        public void AddBinaryData(string name, byte[] contents, string fileName) => Fields[name] = contents;
    }
}
