// Stand-in for the Unity engine (not Unity itself): plain physics with sphere colliders, no gravity
// and no bounces; bodies move on the fixed step and overlaps send the trigger and collision
// messages. Also the camera's screen-to-ray.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Internal and fixed at 1 for scripts here, whereas Unity's mass is public and can be set.
        /// </summary>
        internal float mass = 1;
        public float drag;
        Vector3 speed, acceleration;
        bool sleeping;

        public Vector3 velocity
        {
            get => speed;
            set
            {
                speed = value;
                sleeping = false;
            }
        }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            acceleration += force / mass;
            sleeping = false;
        }

        public void Sleep()
        {
            sleeping = true;
            speed = acceleration = Vector3.zero;
        }

        public void WakeUp() => sleeping = false;

        internal void Move(float dt)
        {
            if (sleeping) return;
            speed = (speed + acceleration * dt) * Math.Clamp(1 - drag * dt, 0, 1);
            acceleration = Vector3.zero;
            transform.position += speed * dt;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody body) return body;
                return null;
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Collision
    {
        internal Collision(Collider other)
        {
            transform = other.attachedRigidbody?.transform ?? other.transform;
        }

        public Transform transform { get; }
        public GameObject gameObject => transform.gameObject;
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    public struct Ray
    {
        internal readonly Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public static class Physics
    {
        internal static HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();

        static List<SphereCollider> Colliders()
        {
            var list = new List<SphereCollider>();
            foreach (GameObject o in Host.Live())
                if (o.GetComponent<SphereCollider>() is SphereCollider c) list.Add(c);
            return list;
        }

        internal static void Step(float dt)
        {
            foreach (GameObject o in Host.Live()) o.GetComponent<Rigidbody>()?.Move(dt);

            // Two colliders touch when their spheres overlap and at least one has a body; colliders
            // of the same body never touch.
            List<SphereCollider> colliders = Colliders();
            var touching = new HashSet<(SphereCollider, SphereCollider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    Rigidbody bodyA = a.attachedRigidbody, bodyB = b.attachedRigidbody;
                    if (bodyA == bodyB) continue;
                    if (Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) touching.Add((a, b));
                }

            var events = new List<(SphereCollider, SphereCollider, string)>();
            foreach (var pair in touching)
            {
                bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
                // Touching pairs with no trigger get only OnCollisionEnter in this stub. Unity
                // also sends OnCollisionStay while they touch and OnCollisionExit when they part.
                if (!contacts.Contains(pair)) events.Add((pair.Item1, pair.Item2, trigger ? "OnTriggerEnter" : "OnCollisionEnter"));
                else if (trigger) events.Add((pair.Item1, pair.Item2, "OnTriggerStay"));
            }
            foreach (var pair in contacts)
                if (!touching.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2))
                    events.Add((pair.Item1, pair.Item2, "OnTriggerExit"));
            contacts = touching;

            foreach (var (a, b, message) in events)
            {
                Send(a, b, message);
                Send(b, a, message);
            }
        }

        // The message goes to the scripts of the collider's object and of its body's object.
        static void Send(Collider to, Collider other, string message)
        {
            object argument = message == "OnCollisionEnter" ? new Collision(other) : (object)other;
            var targets = new List<GameObject> { to.gameObject };
            Rigidbody body = to.attachedRigidbody;
            if (body != null && body.gameObject != to.gameObject) targets.Add(body.gameObject);
            foreach (GameObject target in targets)
                foreach (Component c in target.components.ToArray())
                    if (c is MonoBehaviour script && !c.destroyed) Host.Send(script, message, argument);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        // Nearest hit first; a collider that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = maxDistance;
            bool hit = false;
            foreach (SphereCollider c in Colliders())
            {
                Vector3 toCentre = c.transform.position - origin;
                float along = Vector3.Dot(toCentre, d);
                float missSquared = Vector3.Dot(toCentre, toCentre) - along * along;
                if (toCentre.magnitude <= c.radius || along < 0 || missSquared > c.radius * c.radius) continue;
                float distance = along - (float)Math.Sqrt(c.radius * c.radius - missSquared);
                if (distance > nearest) continue;
                nearest = distance;
                hit = true;
                hitInfo.transform = c.attachedRigidbody?.transform ?? c.transform;
            }
            return hit;
        }
    }

    public class Camera : Behaviour
    {
        internal float fieldOfView = 60;

        // A perspective camera: the ray leaves the camera through the screen point.
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            float aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2 * pos.x / Screen.width - 1) * tan * aspect, (2 * pos.y / Screen.height - 1) * tan, 1);
            // The ray starts at the camera's position here, whereas Unity's starts on the near
            // clip plane; the direction is the same.
            return new Ray(transform.position, transform.rotation * local);
        }
    }
}
