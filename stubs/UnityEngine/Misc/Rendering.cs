// Stand-in for Unity's UnityEngine.Renderer, SkinnedMeshRenderer, Material, Shader, Mesh and Light (no engine here, nothing rendered).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material instance;
        public bool enabled = true;
        public Material sharedMaterial;

        // Like Unity, the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get { if (instance == null) { instance = sharedMaterial != null ? new Material(sharedMaterial) : new Material(Shader.Find("Standard")); sharedMaterial = instance; } return instance; }
            set { instance = value; sharedMaterial = value; }
        }

        // True while enabled and its position is in front of the main camera and within its view.
        public bool isVisible
        {
            get
            {
                var cam = Camera.main;
                if (!enabled || !gameObject.activeInHierarchy || cam == null) return false;
                Vector3 p = cam.WorldToScreenPoint(transform.position);
                return p.z >= cam.nearClipPlane && p.z <= cam.farClipPlane && p.x >= 0f && p.x <= Screen.width && p.y >= 0f && p.y <= Screen.height;
            }
        }

        // A clone keeps the original's material as its shared one and copies it on its own first read.
        internal override void EngineAwake() { instance = null; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class Mesh : Object {}

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; colors["_Color"] = Color.white; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : new Color(0f, 0f, 0f, 0f);
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0f;
    }

    public enum LightShadows { None, Hard, Soft }

    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
        public LightShadows shadows;
    }
}
