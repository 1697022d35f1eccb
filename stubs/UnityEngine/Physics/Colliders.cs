// Stand-in for Unity's UnityEngine.Collider and BoxCollider (no physics engine here): axis-aligned boxes, rotation ignored.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody => gameObject.GetComponentInParent<Rigidbody>();

        // World box; a plain Collider has none.
        internal virtual bool GetBox(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }

        /// <summary>
        /// Multiplies the local scales from this transform up to the root, so a rotated parent's
        /// scale stays on its own axes here, unlike Unity's lossyScale, which takes parent rotation
        /// into account.
        /// </summary>
        internal static Vector3 LossyScale(Transform t)
        {
            Vector3 s = new Vector3(1f, 1f, 1f);
            for (; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
            return s;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = new Vector3(1f, 1f, 1f);

        internal override bool GetBox(out Vector3 min, out Vector3 max)
        {
            Vector3 s = LossyScale(transform);
            Vector3 c = transform.position + Vector3.Scale(center, s);
            Vector3 e = Vector3.Scale(size, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))) * 0.5f;
            min = c - e; max = c + e;
            return true;
        }
    }
}
