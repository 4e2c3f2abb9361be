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
    internal static void Step() { }

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default;
        return false;
    }
}
