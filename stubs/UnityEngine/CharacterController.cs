// Stand-in for the Unity engine, written for this build: a walking body whose ground is the plane y = 0.
namespace UnityEngine
{
    public class CharacterController : Collider
    {
        const float Gravity = 9.81f;
        float fallSpeed;

        public float height = 2;
        public float radius = 0.5f;
        public Vector3 center;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        public override Bounds bounds
        {
            get { return new Bounds(transform.position + center, Vector3.Scale(new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2), Abs(transform.lossyScale))); }
        }

        public void Move(Vector3 motion)
        {
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0;
            if (isGrounded)
            {
                p.y = 0;
                fallSpeed = 0;
            }
            velocity = Time.deltaTime > 0 ? (p - transform.position) / Time.deltaTime : Vector3.zero;
            transform.position = p;
        }

        public bool SimpleMove(Vector3 speed)
        {
            fallSpeed += Gravity * Time.deltaTime;
            // The y part of speed is kept here, while Unity's SimpleMove ignores it.
            Move(speed * Time.deltaTime + Vector3.down * fallSpeed * Time.deltaTime);
            return isGrounded;
        }
    }
}
