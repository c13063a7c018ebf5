// Stand-in for the game engine (UnityEngine): plain physics with boxes aligned to the world axes.
// Bodies move by their velocity; overlaps that begin send trigger or collision messages; a body is
// pushed out of a solid collider that has no body, so it rests on the track and stops at a wall.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A box of the given size centred on the object.
    public class Collider : Behaviour
    {
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        internal float Min(int axis) { return transform.position[axis] - size[axis] / 2f; }
        internal float Max(int axis) { return transform.position[axis] + size[axis] / 2f; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public Transform transform;
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        private static HashSet<(Collider, Collider)> _contacts = new HashSet<(Collider, Collider)>();

        private static List<T> Active<T>()
        {
            return Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        internal static void Step()
        {
            foreach (Rigidbody body in Active<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            List<Collider> colliders = Active<Collider>().Where(c => c.enabled).ToList();
            HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> began = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool aBody = a.GetComponent<Rigidbody>() != null, bBody = b.GetComponent<Rigidbody>() != null;
                    if (!aBody && !bBody || Penetration(a, b).Min() <= 0f)
                        continue;
                    contacts.Add((a, b));
                    if (!_contacts.Contains((a, b)))
                        began.Add((a, b));
                    if (!a.isTrigger && !b.isTrigger && aBody != bBody)
                        PushOut(aBody ? a : b, aBody ? b : a);
                }
            _contacts = contacts;
            foreach ((Collider a, Collider b) in began)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    a.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                    b.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    a.SendMessage("OnCollisionEnter", new Collision { transform = b.transform }, SendMessageOptions.DontRequireReceiver);
                    b.SendMessage("OnCollisionEnter", new Collision { transform = a.transform }, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        // How deep the two boxes overlap along each axis; none where one is not positive.
        private static float[] Penetration(Collider a, Collider b)
        {
            return Enumerable.Range(0, 3).Select(axis => Math.Min(a.Max(axis), b.Max(axis)) - Math.Max(a.Min(axis), b.Min(axis))).ToArray();
        }

        // Moves the body out along the axis it has gone least deep in.
        private static void PushOut(Collider body, Collider solid)
        {
            float[] depth = Penetration(body, solid);
            int axis = Array.IndexOf(depth, depth.Min());
            float[] move = new float[3];
            move[axis] = body.transform.position[axis] < solid.transform.position[axis] ? -depth[axis] : depth[axis];
            body.transform.position += new Vector3(move[0], move[1], move[2]);
        }

        // A ray that starts inside a box does not hit that box.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            foreach (Collider c in Active<Collider>().Where(c => c.enabled))
            {
                float near = 0f, far = maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    inside &= origin[axis] > c.Min(axis) && origin[axis] < c.Max(axis);
                    if (direction[axis] == 0f)
                    {
                        if (origin[axis] < c.Min(axis) || origin[axis] > c.Max(axis))
                            far = -1f;
                        continue;
                    }
                    float t1 = (c.Min(axis) - origin[axis]) / direction[axis], t2 = (c.Max(axis) - origin[axis]) / direction[axis];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far)
                    return true;
            }
            return false;
        }
    }
}
