// Stand-in for Unity's built-in components and plain physics, not Unity itself. Nothing here
// simulates wheels, bodies, sound or animation: they hold the values the scripts give them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
    }

    /// <summary>
    /// An axis-aligned box at its object's position, size times the object's scale.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Only the object's own localScale counts and rotation is ignored, unlike Unity, where the
        /// box turns with its object and is sized by the full scale, including the parents'.
        /// </summary>
        internal Vector3 Min => transform.position - Vector3.Scale(size, transform.localScale) / 2;
        internal Vector3 Max => transform.position + Vector3.Scale(size, transform.localScale) / 2;

        public override string ToString() => $"BoxCollider size {size} enabled {enabled}";
    }

    public class WheelCollider : Collider
    {
        /// <summary>
        /// rpm is a plain field here, unlike Unity, where it is read-only and comes from the
        /// simulated wheel.
        /// </summary>
        public float steerAngle, motorTorque, brakeTorque, rpm;

        public override string ToString() => $"WheelCollider steer {steerAngle} motor {motorTorque} brake {brakeTorque}";
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 centerOfMass;

        public override string ToString() => $"Rigidbody mass {mass} centerOfMass {centerOfMass}";
    }

    public class Animation : Behaviour
    {
        public bool isPlaying;
        public string clip = "";

        public void Play() => isPlaying = true;

        public void Play(string animation)
        {
            clip = animation;
            isPlaying = true;
        }

        public void Stop() => isPlaying = false;

        public override string ToString() => $"Animation {clip} {(isPlaying ? "playing" : "stopped")}";
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);

        public override string ToString() => $"AudioSource {(isPlaying ? "playing" : "stopped")}, one-shots {oneShots.Count}";
    }

    /// <summary>
    /// Orthographic: screen point (x, y) is the point x across and y up from the camera's position,
    /// along the camera's own axes, and its ray runs along the camera's forward.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);

        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.TransformDirection(Vector3.forward));

        /// <summary>
        /// Returns the point along the camera's own axes in world units, unlike Unity, which
        /// returns pixel coordinates with z as the depth.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position) => Quaternion.Inverse(transform.rotation) * (position - transform.position);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);

        /// <summary>
        /// The nearest enabled box that the ray enters within maxDistance; a box it starts in is
        /// passed over.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            var d = direction / direction.magnitude;
            // Only BoxColliders are tested, so a WheelCollider is never hit, unlike Unity, which
            // tests every kind of collider.
            foreach (var box in Engine.Boxes())
            {
                Vector3 min = box.Min, max = box.Max;
                float near = 0, far = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= min[i] < origin[i] && origin[i] < max[i];
                    if (d[i] == 0)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i])
                            far = -1;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / d[i], t2 = (max[i] - origin[i]) / d[i];
                    near = System.Math.Max(near, System.Math.Min(t1, t2));
                    far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (inside)
                    continue;
                if (near <= far && near <= maxDistance && (!hitInfo.collider || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = near };
            }
            return hitInfo.collider;
        }
    }
}
