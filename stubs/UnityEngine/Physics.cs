// A plain stand-in for the Unity engine's physics: bodies, box colliders, contacts and rays.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public RigidbodyConstraints constraints;
    public bool isKinematic;

    public void AddForce(Vector3 force) => velocity += force.Times(Engine.step);
}

public enum RigidbodyConstraints { FreezeRotation }

public class Collider : Component
{
    public bool isTrigger;
}

public class BoxCollider : Collider { }

public class Collision
{
    public Collider collider;
}

public struct RaycastHit
{
    public float distance;
    public Collider collider;
}

public static class Physics
{
    const float gravity = 9.81f;
    // Pairs of boxes touching in the last step and in this one, each pair both ways round.
    static HashSet<(Collider, Collider)> touched = new(), touching = new();

    internal static void Step()
    {
        var boxes = Engine.All<Collider>();
        foreach (var body in Engine.All<Rigidbody>().Where(b => !b.isKinematic))
        {
            body.velocity.y -= gravity * Engine.step;
            var box = body.GetComponent<Collider>();
            var position = body.transform.position + body.velocity.Times(Engine.step);
            foreach (var other in boxes.Where(o => o != box))
            {
                var overlap = new Vector3();
                for (int i = 0; i < 3; i++)
                    overlap[i] = (box.transform.localScale[i] + other.transform.localScale[i]) / 2 -
                        Math.Abs(position[i] - other.transform.position[i]);
                if (overlap.x <= 0 || overlap.y <= 0 || overlap.z <= 0) continue;
                int axis = overlap.x <= overlap.y && overlap.x <= overlap.z ? 0 : overlap.y <= overlap.z ? 1 : 2;
                position[axis] += position[axis] < other.transform.position[axis] ? -overlap[axis] : overlap[axis];
                body.velocity[axis] = 0;
                // Resting on a box: friction slows the sideways speed toward 0.
                if (axis == 1)
                    body.velocity.x = Math.Sign(body.velocity.x) *
                        Math.Max(0, Math.Abs(body.velocity.x) - 0.6f * gravity * Engine.step);
                if (touching.Add((box, other)) && touching.Add((other, box)) && !touched.Contains((box, other)))
                    foreach (var (one, another) in new[] { (box, other), (other, box) })
                        foreach (var script in one.gameObject.components.OfType<MonoBehaviour>())
                            script.Send("OnCollisionEnter", new Collision { collider = another });
            }
            body.transform.position = position;
        }
        (touched, touching) = (touching, touched);
        touching.Clear();
    }

    // The nearest box that the ray enters within maxDistance; a box that it starts inside isn't hit.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        foreach (var box in Engine.All<Collider>())
        {
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                // Where the ray doesn't move, x / 0 is infinite: in the slab or out; 0 / 0 on its edge misses.
                float low = box.transform.position[i] - box.transform.localScale[i] / 2 - origin[i];
                float high = low + box.transform.localScale[i];
                float near = low / direction[i], far = high / direction[i];
                enter = Math.Max(enter, Math.Min(near, far));
                exit = Math.Min(exit, Math.Max(near, far));
            }
            if (enter > 0 && enter <= exit && enter <= maxDistance)
                (hitInfo, maxDistance) = (new RaycastHit { distance = enter, collider = box }, enter);
        }
        return hitInfo.collider != null;
    }
}
