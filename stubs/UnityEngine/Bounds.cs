// Stand-in for the Unity engine, written for this build: an axis-aligned bounding box struct.
namespace UnityEngine
{
    public struct Bounds
    {
        private Vector3 m_Center;
        private Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            m_Center = center;
            m_Extents = size * 0.5f;
        }

        /// <summary>
        /// Center, size and extents are read-only in this stub; in Unity each of them can also be
        /// set.
        /// </summary>
        public Vector3 center
        {
            get { return m_Center; }
        }

        public Vector3 size
        {
            get { return m_Extents * 2f; }
        }

        public Vector3 extents
        {
            get { return m_Extents; }
        }

        public Vector3 min
        {
            get { return m_Center - m_Extents; }
        }

        public Vector3 max
        {
            get { return m_Center + m_Extents; }
        }

        public bool Contains(Vector3 point)
        {
            Vector3 lo = min;
            Vector3 hi = max;
            return point.x >= lo.x && point.x <= hi.x
                && point.y >= lo.y && point.y <= hi.y
                && point.z >= lo.z && point.z <= hi.z;
        }

        public bool IntersectRay(Ray ray, out float distance)
        {
            distance = 0f;
            Vector3 o = ray.origin;
            Vector3 d = ray.direction;
            if (Contains(o))
            {
                return false;
            }
            Vector3 lo = min;
            Vector3 hi = max;
            float tNear = float.NegativeInfinity;
            float tFar = float.PositiveInfinity;
            if (!Slab(o.x, d.x, lo.x, hi.x, ref tNear, ref tFar)
                || !Slab(o.y, d.y, lo.y, hi.y, ref tNear, ref tFar)
                || !Slab(o.z, d.z, lo.z, hi.z, ref tNear, ref tFar))
            {
                return false;
            }
            if (tNear < 0f || tNear > tFar)
            {
                return false;
            }
            distance = tNear;
            return true;
        }

        private static bool Slab(float o, float d, float lo, float hi, ref float tNear, ref float tFar)
        {
            if (System.Math.Abs(d) < 1e-12f)
            {
                return o >= lo && o <= hi;
            }
            float t1 = (lo - o) / d;
            float t2 = (hi - o) / d;
            if (t1 > t2)
            {
                float tmp = t1;
                t1 = t2;
                t2 = tmp;
            }
            if (t1 > tNear)
            {
                tNear = t1;
            }
            if (t2 < tFar)
            {
                tFar = t2;
            }
            return tNear <= tFar;
        }
    }
}
