// Stand-in for UnityEngine's built-in components as plain state: no rendering, physics, sound or
// animation playback. The host delivers trigger and collision messages itself.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Components here only hold state: Camera.main skips Unity's check that the camera is enabled,
    /// Material ignores its shader, SetTrigger only records the name, Play only sets isPlaying, and
    /// Emit only adds to particleCount.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }
    }

    public class Collider : Behaviour { }

    public class Rigidbody : Component
    {
        public float mass = 1f, drag, angularDrag = 0.05f;
        public Vector3 velocity;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public class Texture : Object { }

    public class Shader : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        public Material(Shader shader) { }
        public void SetColor(string name, Color value) { properties[name] = value; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public readonly List<string> triggers = new List<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class ParticleSystem : Component
    {
        public int particleCount { get; private set; }
        public void Emit(int count) { particleCount += count; }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true, blocksRaycasts = true;
    }
}
