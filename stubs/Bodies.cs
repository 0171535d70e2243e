// Engine stand-in: rigidbodies, 2D gravity and collisions (plain: keeps velocity and forces; nothing moves the bodies)
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public float mass { get; set; } = 1f;
        // The force changes velocity as ForceMode says, over one step of Time.deltaTime; kinematic bodies ignore forces.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            velocity += mode switch
            {
                ForceMode.Force => force * (Time.deltaTime / mass),
                ForceMode.Acceleration => force * Time.deltaTime,
                ForceMode.Impulse => force * (1f / mass),
                _ => force,
            };
        }
        public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public bool isKinematic { get; set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
    }

    // What OnCollisionEnter and the like receive; the host or a test makes one for the other object.
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collider collider => gameObject.GetComponent<Collider>();
    }
}
