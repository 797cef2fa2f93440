// Stand-in for the game engine (UnityEngine): sphere colliders, ray casts, layer masks and the orthographic camera.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        // The nearest sphere in front of the origin, on a layer in the mask and within the distance.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var d = direction.normalized;
            foreach (var sphere in Host.Components().OfType<SphereCollider>().Where(c => (layerMask & 1 << c.gameObject.layer) != 0))
            {
                var offset = origin - sphere.transform.position;
                float b = Vector3.Dot(offset, d);
                float disc = b * b - offset.sqrMagnitude + sphere.radius * sphere.radius;
                float t = disc < 0 ? -1f : -b - MathF.Sqrt(disc);
                if (t >= 0 && t <= maxDistance && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = sphere, distance = t };
            }
            return hitInfo.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // Orthographic, looking along +z: the camera's position is the middle of the screen.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixels = Screen.height / (2f * orthographicSize);
            var d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * pixels, Screen.height / 2f + d.y * pixels, d.z);
        }
    }
}
