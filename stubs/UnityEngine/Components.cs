// Stand-in of the Unity engine (UnityEngine): the built-in components and assets that the game's scripts
// use. Drawing, sound and animation are plain: they hold what they are given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }

    public class AudioSource : Behaviour
    {
        public void Play() { }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    // Moves its object by its velocity.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        internal override void Tick() => transform.position = transform.position + velocity * Time.deltaTime;
    }

    // Moves its object straight toward its destination at its speed while enabled.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        internal override void Tick()
        {
            if (destination != null) transform.position = Vector3.MoveTowards(transform.position, destination.Value, speed * Time.deltaTime);
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Sprite : Object { }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Shader : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Shader shader) => name = shader?.name;

        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
    }

    public static class Graphics
    {
        public static void Blit(RenderTexture source, RenderTexture dest, Material mat) { }
    }
}
