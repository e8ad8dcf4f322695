// Stand-in for the Unity engine, written for this build: a 2D rectangle struct (origin top-left, y down).
using System.Globalization;

namespace UnityEngine
{
    public struct Rect
    {
        private float m_x;
        private float m_y;
        private float m_width;
        private float m_height;

        public Rect(float x, float y, float width, float height)
        {
            m_x = x;
            m_y = y;
            m_width = width;
            m_height = height;
        }

        public float x
        {
            get { return m_x; }
        }

        public Vector2 center
        {
            get { return new Vector2(m_x + m_width / 2f, m_y + m_height / 2f); }
        }

        public bool Contains(Vector2 point)
        {
            // Negative width or height is accepted by taking min and max, unlike Unity's
            // one-argument Contains, which returns false for such a rect.
            float left = System.Math.Min(m_x, m_x + m_width);
            float right = System.Math.Max(m_x, m_x + m_width);
            float top = System.Math.Min(m_y, m_y + m_height);
            float bottom = System.Math.Max(m_y, m_y + m_height);
            return point.x >= left && point.x < right && point.y >= top && point.y < bottom;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture,
                "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", m_x, m_y, m_width, m_height);
        }
    }
}
