// Stand-in for the engine's built-in components that the scripts use: colliders, rigidbody,
// navigation agent, animator, audio, particles and asset types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    // Walks its object in a straight line toward the destination and stops within
    // stoppingDistance; there is no navigation mesh.
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        public float remainingDistance => destination == null ? 0 : Vector3.Distance(transform.position, destination.Value);

        public Vector3 desiredVelocity => remainingDistance > stoppingDistance ? (destination.Value - transform.position).normalized * speed : Vector3.zero;

        internal void move()
        {
            if (remainingDistance > stoppingDistance)
                transform.position = Vector3.MoveTowards(transform.position, destination.Value, Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance));
        }
    }

    // No controller asset: whoever builds the scene plays the states.
    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        int state;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => state = StringToHash(stateName);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { nameHash = state };
        public static int StringToHash(string name) => name.GetHashCode();
    }

    public struct AnimatorStateInfo
    {
        public int nameHash;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        float end = -1;

        public void Play() => end = clip == null ? -1 : Time.time + clip.length;
        public bool isPlaying => Time.time < end;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Sprite : Object
    {
    }

    // Nothing is drawn here.
    public class ParticleSystem : Component
    {
        public void Play()
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) ? (float)v : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) ? (int)v : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum KeyCode
    {
        A = 97
    }

    public static class Input
    {
        // Stand-in only: the keys that the host holds down.
        public static HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type requiredComponent)
        {
            type = requiredComponent;
        }
    }
}
