// Stand-in for the Unity engine (UnityEngine.Rigidbody): not Unity's code. It keeps velocity, forces,
// constraints and drag; no physics engine moves the body.
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float drag { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }

        /// <summary>Changes the velocity as one physics step of the force would, for a mass of 1.</summary>
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Force ? force * Time.deltaTime : force;
        }
    }
}
