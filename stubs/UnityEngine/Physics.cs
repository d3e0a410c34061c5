// Stand-in for the Unity engine: rigidbodies that move by their velocity with no gravity, box colliders
// that report when they begin to overlap, raycasts, and a camera that looks along +z at the world's x/y plane.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>An impulse adds force / mass to the velocity; the mass is 1.</summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = new Vector3(velocity.x + force.x, velocity.y + force.y, velocity.z + force.z);
        }

        public void AddForce(float x, float y, float z, ForceMode mode)
        {
            AddForce(new Vector3(x, y, z), mode);
        }
    }

    /// <summary>An axis-aligned box of that size around the object's position.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal float Min(int axis)
        {
            return transform.position[axis] - size[axis] / 2;
        }

        internal float Max(int axis)
        {
            return transform.position[axis] + size[axis] / 2;
        }
    }

    public class Collision
    {
    }

    public struct RaycastHit
    {
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public class Camera : Component
    {
        public static Camera main { get; } = new Camera();

        /// <summary>The screen is the world's x/y plane: the ray runs along +z through world (x, y).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(new Vector3(position.x, position.y, -100f), new Vector3(0, 0, 1));
        }
    }

    public static class Physics
    {
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

        /// <summary>True when the ray crosses an active collider on a layer in the mask, within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return Colliders().Any(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Crosses(ray, c, maxDistance));
        }

        // Slab test of the ray against the box, along each axis in turn.
        static bool Crosses(Ray ray, BoxCollider box, float maxDistance)
        {
            float near = 0, far = maxDistance;
            for (int axis = 0; axis < 3; axis++)
            {
                float origin = ray.origin[axis], direction = ray.direction[axis];
                if (Math.Abs(direction) < 1e-9f)
                {
                    if (origin < box.Min(axis) || origin > box.Max(axis))
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (box.Min(axis) - origin) / direction, t2 = (box.Max(axis) - origin) / direction;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far)
                {
                    return false;
                }
            }
            return true;
        }

        static List<BoxCollider> Colliders()
        {
            return Player.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<BoxCollider>()).Where(c => c != null).ToList();
        }

        /// <summary>
        /// Moves each rigidbody by its velocity over one frame, then sends OnCollisionEnter to both objects
        /// of each pair, one of them a rigidbody's, whose colliders begin to overlap.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Player.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.transform.position = body.transform.position + body.velocity * Player.frameTime;
            }
            List<BoxCollider> colliders = Colliders();
            HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
            foreach (BoxCollider a in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
            {
                foreach (BoxCollider b in colliders.Where(c => c != a && Overlap(a, c)))
                {
                    now.Add(a.gameObject.id < b.gameObject.id ? (a.gameObject, b.gameObject) : (b.gameObject, a.gameObject));
                }
            }
            foreach ((GameObject first, GameObject second) in now.Except(touching).ToList())
            {
                Player.Send(first, "OnCollisionEnter", new Collision());
                Player.Send(second, "OnCollisionEnter", new Collision());
            }
            touching = now;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            for (int axis = 0; axis < 3; axis++)
            {
                if (a.Max(axis) <= b.Min(axis) || b.Max(axis) <= a.Min(axis))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
