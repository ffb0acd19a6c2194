// Stand-in of the Unity engine: renderers, materials, shaders, textures and render settings.
// Nothing is drawn; they keep the values set on them.
namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off,
		On
	}
}

namespace UnityEngine
{
	using UnityEngine.Rendering;

	public class Renderer : Component
	{
		public bool enabled = true;
		public int lightmapIndex = -1;
		public Vector4 lightmapScaleOffset = new Vector4(1f, 1f, 0f, 0f);
		public bool receiveShadows = true;
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public Material[] sharedMaterials = new Material[0];
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Shader shader = new Shader { name = "Standard" };
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class RenderSettings
	{
		public static Material skybox { get; set; }
	}
}
