// Stand-in for Unity's rendering objects (Renderer, Material, Texture, Mesh, Light, RenderSettings):
// nothing is drawn; what the game sets is kept and reads back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object { }
    public class Mesh : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Texture mainTexture { get; set; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Vector2 mainTextureOffset { get => offsets.TryGetValue("_MainTex", out Vector2 v) ? v : Vector2.zero; set => SetTextureOffset("_MainTex", value); }
        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
        public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material[] materials { get; set; } = { new Material() };
        /// <summary>
        /// Returns the stored Material itself, whereas Unity's material getter first gives this
        /// renderer its own copy.
        /// </summary>
        public Material material { get => materials.Length > 0 ? materials[0] : null; set => materials = new[] { value }; }
    }
    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3>();
        /// <summary>
        /// Grows the list to fit any index, whereas Unity logs an error for an index past
        /// positionCount.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            while (positions.Count <= index) positions.Add(Vector3.zero);
            positions[index] = position;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public static class RenderSettings
    {
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f);
    }
}
