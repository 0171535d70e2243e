// Engine stand-in: renderers, materials, shaders, meshes, text meshes, fonts, gradients, gizmos, render settings and particles (plain: keeps state, renders nothing)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [NonSerialized] Material own;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get; set; }
        // As in Unity, the first read makes this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (sharedMaterial != null && !ReferenceEquals(sharedMaterial, own))
                    sharedMaterial = own = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" };
                return sharedMaterial;
            }
            set => sharedMaterial = own = value;
        }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        List<float> weights;
        public Mesh sharedMesh { get; set; }
        public float GetBlendShapeWeight(int index) => weights != null && index < weights.Count ? weights[index] : 0f;
        public void SetBlendShapeWeight(int index, float value)
        {
            weights ??= new List<float>();
            while (weights.Count <= index) weights.Add(0f);
            weights[index] = value;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, whereas Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            name = source.name; shader = source.shader;
            mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
            floats = new Dictionary<string, float>(source.floats);
        }
        public Shader shader { get; set; }
        // A colour never set reads as white, the usual shader default.
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : Color.white;
        public void SetColor(string name, Color value) => colors[name] = value;
        public Texture GetTexture(string name) => textures.TryGetValue(name, out var t) ? t : null;
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0f;
        public void SetFloat(string name, float value) => floats[name] = value;
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);
        public Vector2 mainTextureOffset { get; set; }
    }

    public class Mesh : Object { }
    public class Font : Object { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
        public float characterSize { get; set; } = 1f;
        public Font font { get; set; }
    }

    public class GUIText : Behaviour
    {
        public string text { get; set; } = "";
    }

    // Unity's default gradient: white throughout.
    public class Gradient
    {
        public Color Evaluate(float time) => Color.white;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
    }

    public class ParticleSystem : Component
    {
        [NonSerialized] public int emitted;                      // particles asked for through Emit
        public bool isPlaying { get; private set; } = true;       // play on awake, Unity's default
        public float emissionRate { get; set; } = 10f;
        public Color startColor { get; set; } = Color.white;
        /// <summary>
        /// Only the count grows and no particle is made, whereas Unity spawns the particles at
        /// once.
        /// </summary>
        public void Emit(int count) => emitted += count;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}
