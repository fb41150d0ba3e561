// Stand-in for the Unity player loop, its clock and its trigger physics: the host calls
// Engine.Step for each frame and Engine.Reset for a new, empty scene.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Networking;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Call
        {
            public MonoBehaviour behaviour;
            public string method;
            public float time;
            public float rate;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Call> invokes = new List<Call>();
        static HashSet<(GameObject, GameObject)> inside = new HashSet<(GameObject, GameObject)>();

        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            inside.Clear();
            Time.time = 0;
            PlayerPrefs.values.Clear();
            Input.held.Clear();
            NetworkServer.active = false;
            NetworkBehaviour.localPlayer = null;
        }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            List<MonoBehaviour> all = objects.Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all)
                if (!b.started && alive(b))
                {
                    b.started = true;
                    b.send("Start");
                }
            triggers();
            foreach (MonoBehaviour b in all)
                if (alive(b))
                    b.send("Update");
            for (Call c; (c = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).FirstOrDefault()) != null;)
            {
                if (c.rate > 0)
                    c.time += c.rate;
                else
                    invokes.Remove(c);
                c.behaviour.send(c.method);
            }
            foreach (GameObject g in objects.Where(g => g.live).ToList())
                foreach (Component c in g.components.ToList())
                {
                    if (c is NavMeshAgent agent)
                        agent.move();
                    if (c is Rigidbody body)
                        g.transform.position += body.velocity * seconds;
                }
        }

        static bool alive(MonoBehaviour b) => !b.destroyed && b.gameObject.live;

        // A trigger holds every other live object with a Collider within its radius.
        static void triggers()
        {
            List<GameObject> scene = objects.ToList();
            foreach (GameObject g in scene)
            {
                var trigger = (Collider)g.components.Find(c => c is Collider col && col.isTrigger);
                float radius = trigger is SphereCollider sphere ? sphere.radius : 0;
                foreach (GameObject o in scene)
                {
                    Collider other = o.GetComponent<Collider>();
                    bool now = o != g && trigger != null && other != null && g.live && o.live
                        && Vector3.Distance(g.transform.position, o.transform.position) <= radius;
                    if (now && inside.Add((g, o)))
                        sendAll(g, "OnTriggerEnter", other);
                    if (now)
                        sendAll(g, "OnTriggerStay", other);
                    else if (inside.Remove((g, o)) && g.live && o.live && other != null)
                        sendAll(g, "OnTriggerExit", other);
                }
            }
        }

        static void sendAll(GameObject g, string message, Collider other)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (alive(b))
                    b.send(message, other);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }
}
