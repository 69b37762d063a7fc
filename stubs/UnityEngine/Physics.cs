// Stand-in for the Unity engine (physics queries): not Unity's code. No physics engine is rebuilt,
// so a ray hits nothing.
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    /// <summary>Contact data; nothing raises collisions here, so only tests hand one in.</summary>
    public class Collision { }

    public enum ForceMode { Force = 0, Impulse = 1 }

    public enum RigidbodyConstraints { None = 0, FreezePositionY = 4 }
}
