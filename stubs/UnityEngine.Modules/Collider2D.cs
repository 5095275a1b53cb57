// Stand-in for UnityEngine.Collider2D and CircleCollider2D: they hold their shape; there is no
// physics step, so no trigger message is sent.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }
}
