// Stand-in for the Unity engine, written for this build: rays against the boxes of active colliders.
namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static bool queriesHitBackfaces;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, DefaultRaycastLayers);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = new RaycastHit();
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    Collider collider = c as Collider;
                    float distance;
                    // A ray is tested against the collider's axis-aligned bounds box, not its real
                    // shape, so rotated, sphere or mesh colliders are hit wherever their bounds
                    // reach, unlike Unity.
                    if (collider != null && collider.enabled && collider.bounds.IntersectRay(ray, out distance)
                        && distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                    {
                        hitInfo = new RaycastHit { collider = collider, distance = distance, point = ray.GetPoint(distance) };
                    }
                }
            }
            return hitInfo.collider != null;
        }
    }
}
