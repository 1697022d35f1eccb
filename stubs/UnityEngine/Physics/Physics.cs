// Stand-in for Unity's UnityEngine.Physics, RaycastHit and LayerMask (no physics engine here): queries over box colliders, trigger enter/stay/exit.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        // Unity: the transform of the rigidbody hit, else of the collider.
        public Transform transform => collider == null ? null : (collider.attachedRigidbody != null ? collider.attachedRigidbody.transform : collider.transform);
    }

    public struct LayerMask
    {
        // The fixed layer table: Unity's builtins and the layers the scripts name.
        static readonly string[] names = new string[32];
        static LayerMask()
        {
            names[0] = "Default"; names[1] = "TransparentFX"; names[2] = "Ignore Raycast"; names[4] = "Water"; names[5] = "UI";
            names[8] = "Shootable"; names[9] = "Tvoros"; names[10] = "Tvora0";
        }

        public int value;
        public static implicit operator int(LayerMask m) => m.value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };

        public static int NameToLayer(string name) => System.Array.IndexOf(names, name);
        public static int GetMask(params string[] layerNames)
        {
            int m = 0;
            foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; }
            return m;
        }
    }

    public static partial class Physics
    {
        public const int AllLayers = -1;
        public const int DefaultRaycastLayers = ~(1 << 2);

        // Enabled colliders of active objects, in creation order.
        internal static List<Collider> Live(int layerMask)
        {
            var list = new List<Collider>();
            foreach (GameObject go in GameObject.All)
            {
                if (!go || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Collider c in go.GetComponents<Collider>())
                    if (c && c.enabled) list.Add(c);
            }
            return list;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
            => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Live(layerMask))
            {
                if (!c.GetBox(out Vector3 min, out Vector3 max)) continue;
                if (RayBox(origin, d, min, max, out float t) && t <= best)
                {
                    best = t; found = true;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
                }
            }
            return found;
        }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
            => Linecast(start, end, out _, layerMask);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
            => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);

        // Slab test; a ray starting inside a box does not hit it (as in Unity).
        static bool RayBox(Vector3 ov, Vector3 dv, Vector3 minv, Vector3 maxv, out float t)
        {
            float[] o = { ov.x, ov.y, ov.z }, d = { dv.x, dv.y, dv.z }, min = { minv.x, minv.y, minv.z }, max = { maxv.x, maxv.y, maxv.z };
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Mathf.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) { t = 0; return false; }
                    continue;
                }
                float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
                if (a > b) { float x = a; a = b; b = x; }
                if (a > tmin) tmin = a;
                if (b < tmax) tmax = b;
            }
            t = tmin;
            return tmin <= tmax && tmin >= 0f;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (!a.GetBox(out Vector3 amin, out Vector3 amax) || !b.GetBox(out Vector3 bmin, out Vector3 bmax)) return false;
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        sealed class PairComparer : IEqualityComparer<(Collider, Collider)>
        {
            public bool Equals((Collider, Collider) p, (Collider, Collider) q)
                => (ReferenceEquals(p.Item1, q.Item1) && ReferenceEquals(p.Item2, q.Item2)) || (ReferenceEquals(p.Item1, q.Item2) && ReferenceEquals(p.Item2, q.Item1));
            public int GetHashCode((Collider, Collider) p) => RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2);
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>(new PairComparer());

        static List<(Collider, Collider)> touchingList = new List<(Collider, Collider)>();

        internal static void ResetTriggers() { touching.Clear(); touchingList.Clear(); ignored.Clear(); }

        // The project's layer collision matrix: pairs of layers that never touch.
        static readonly HashSet<int> ignored = new HashSet<int>();
        static int LayerPair(int a, int b) => a < b ? a * 32 + b : b * 32 + a;
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true) { if (ignore) ignored.Add(LayerPair(layer1, layer2)); else ignored.Remove(LayerPair(layer1, layer2)); }

        static void Send(Collider to, string message, Collider other)
        {
            if (to && to.gameObject.activeInHierarchy) to.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }

        static partial void StepTriggers()
        {
            List<Collider> live = Live(AllLayers);
            var now = new HashSet<(Collider, Collider)>(new PairComparer());
            var nowList = new List<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // A trigger pair counts here with no Rigidbody on either side, whereas Unity
                    // sends trigger messages only when at least one of the two has a Rigidbody.
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.gameObject == b.gameObject || ignored.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer))) continue;
                    Rigidbody ra = a.attachedRigidbody;
                    if (ra != null && ra == b.attachedRigidbody) continue;   // parts of one body do not touch
                    if (Overlap(a, b) && now.Add((a, b))) nowList.Add((a, b));
                }
            var ended = new List<(Collider, Collider)>();
            foreach (var p in touchingList) if (!now.Contains(p)) ended.Add(p);
            var previous = touching;
            touching = now; touchingList = nowList;
            foreach (var (a, b) in ended) { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); }
            foreach (var (a, b) in nowList)
            {
                string m = previous.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(a, m, b); Send(b, m, a);
            }
        }
    }
}
