// Stand-in for Unity's UnityEngine.AI.NavMeshAgent (no navmesh here): walks its object in a straight line to the destination.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool updateRotation = true;
        public bool isStopped;
        public Vector3 velocity;
        Vector3 dest;

        public bool hasPath { get; private set; }
        /// <summary>
        /// Paths are ready at once here, so this is always false.
        /// </summary>
        public bool pathPending => false;

        // Distance left along the (straight, level) path; 0 without a path.
        public float remainingDistance
        {
            get
            {
                if (!hasPath) return 0f;
                Vector3 d = dest - transform.position;
                d.y = 0f;
                return d.magnitude;
            }
        }

        public bool SetDestination(Vector3 target)
        {
            // Always accepted as a straight line, with no navmesh that could make it fail as in
            // Unity.
            dest = target;
            hasPath = true;
            return true;
        }


        internal override void EngineFixedStep(float dt)
        {
            if (!enabled) return;
            if (!hasPath || isStopped) { velocity = Vector3.zero; return; }
            Vector3 d = dest - transform.position;
            d.y = 0f;
            float left = d.magnitude - stoppingDistance;
            if (left <= 0f) { velocity = Vector3.zero; if (stoppingDistance <= 0f) hasPath = false; return; }
            Vector3 dir = d / d.magnitude;
            float step = Mathf.Min(speed * dt, left);
            transform.position = transform.position + dir * step;
            velocity = left - step <= 0f ? Vector3.zero : dir * speed;
            if (updateRotation) transform.rotation = Quaternion.LookRotation(dir);
        }
    }
}
