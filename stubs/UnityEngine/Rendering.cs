// Stand-in for Unity's rendering, animation and art types. Nothing is drawn or animated: the
// objects only hold what the game sets on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
        public Material(Shader shader) { this.shader = shader; }
        public Shader shader { get; private set; }
        public Color color { get; set; } = Color.white;
        public void SetFloat(string name, float value) { mFloats[name] = value; }
        public float GetFloat(string name) { return mFloats.TryGetValue(name, out float v) ? v : 0f; }
    }

    public class Texture : Object { }

    public class RenderTexture : Texture { }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
        public string sortingLayerName { get; set; }
    }

    public class MeshRenderer : Renderer { }

    public static class Graphics
    {
        /// <summary>Draws nothing.</summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest) { }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name) { }
    }

    public class Animation : Behaviour
    {
        public bool Play() { return true; }
        public void Stop() { }
    }
}
