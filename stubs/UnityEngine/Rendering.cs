// Stand-in for Unity's renderers, sprites, materials, textures and meshes: they keep their state and draw nothing.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		static Texture2D white;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public static Texture2D whiteTexture { get { return white ?? (white = new Texture2D(4, 4) { name = "UnityWhite" }); } }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; } // in pixels from the rect's bottom left corner
		public float pixelsPerUnit { get; private set; }
		// local bounds: size in world units, centre offset by the pivot
		public Bounds bounds
		{
			get
			{
				Vector3 size = new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0);
				Vector3 center = new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit, 0);
				return new Bounds(center, size);
			}
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
		}
		// host: a blank centred sprite of the given size in world units (100 pixels per unit)
		public static Sprite Blank(string name, Vector2 size)
		{
			int w = Math.Max(1, (int)Math.Round(size.x * 100)), h = Math.Max(1, (int)Math.Round(size.y * 100));
			var s = Create(new Texture2D(w, h) { name = name }, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f), 100f);
			s.name = name;
			return s;
		}
	}

	public class Shader : Object
	{
		static readonly System.Collections.Generic.Dictionary<string, Shader> shaders = new System.Collections.Generic.Dictionary<string, Shader>();
		/// <summary>
		/// Any name gives a shader here, made and cached on its first request, unlike Unity, whose
		/// Shader.Find returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return shaders.TryGetValue(name, out var s) ? s : shaders[name] = new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
		public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
		public int vertexCount { get { return vertices.Length; } }
		public Bounds bounds
		{
			get
			{
				if (vertices.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
				Vector3 lo = vertices[0], hi = vertices[0];
				foreach (var v in vertices)
				{
					lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
					hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
		internal Mesh Copy() { return new Mesh { name = name + " Instance", vertices = (Vector3[])vertices.Clone(), colors = (Color[])colors.Clone() }; }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		[NonSerialized] bool instanced;
		// as Unity's: the first read gives this filter its own copy of the shared mesh
		public Mesh mesh
		{
			get
			{
				if (!instanced) { sharedMesh = sharedMesh != null ? sharedMesh.Copy() : new Mesh(); instanced = true; }
				return sharedMesh;
			}
			set { sharedMesh = value; instanced = true; }
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		public Material sharedMaterial;
		[NonSerialized] bool instanced;
		// as Unity's: the first read gives this renderer its own copy of the shared material
		public Material material
		{
			get
			{
				if (!instanced) { sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" } : new Material((Shader)null); instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; instanced = true; }
		}

		// the box this renderer covers in its own transform's space
		internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.zero); }
		public Bounds bounds
		{
			get
			{
				Bounds b = LocalBounds();
				Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(new Vector3((i & 1) == 0 ? b.min.x : b.max.x, (i & 2) == 0 ? b.min.y : b.max.y, (i & 4) == 0 ? b.min.z : b.max.z));
					lo = new Vector3(Math.Min(lo.x, p.x), Math.Min(lo.y, p.y), Math.Min(lo.z, p.z));
					hi = new Vector3(Math.Max(hi.x, p.x), Math.Max(hi.y, p.y), Math.Max(hi.z, p.z));
				}
				return new Bounds((lo + hi) * 0.5f, hi - lo);
			}
		}
	}

	public class MeshRenderer : Renderer
	{
		internal override Bounds LocalBounds()
		{
			var f = GetComponent<MeshFilter>();
			return f != null && f.sharedMesh != null ? f.sharedMesh.bounds : base.LocalBounds();
		}
	}

	public enum SpriteDrawMode { Simple, Sliced, Tiled }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		Vector2 _size;
		SpriteDrawMode _drawMode;

		public SpriteDrawMode drawMode
		{
			get { return _drawMode; }
			set { if (_drawMode == SpriteDrawMode.Simple && value != SpriteDrawMode.Simple) _size = size; _drawMode = value; }
		}
		// Simple: the sprite's own size; Sliced/Tiled: the size it is drawn at
		public Vector2 size
		{
			get { return _drawMode == SpriteDrawMode.Simple ? (sprite != null ? (Vector2)sprite.bounds.size : Vector2.zero) : _size; }
			set { _size = value; }
		}

		internal override Bounds LocalBounds()
		{
			if (sprite == null) return base.LocalBounds();
			Bounds b = sprite.bounds;
			if (_drawMode != SpriteDrawMode.Simple)
			{
				Vector2 piv = new Vector2(sprite.pivot.x / sprite.rect.width, sprite.pivot.y / sprite.rect.height);
				b = new Bounds(new Vector3((0.5f - piv.x) * _size.x, (0.5f - piv.y) * _size.y, 0), new Vector3(_size.x, _size.y, 0));
			}
			return b;
		}
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = { Vector3.zero, Vector3.forward };
		public float widthMultiplier = 1f;
		public bool useWorldSpace = true;
		public int positionCount
		{
			get { return positions.Length; }
			set { Array.Resize(ref positions, Math.Max(0, value)); }
		}
		public void SetPosition(int index, Vector3 p) { positions[index] = p; }
		public Vector3 GetPosition(int index) { return positions[index]; }
		// as Unity's: sets as many positions as the array holds, within positionCount
		public void SetPositions(Vector3[] ps) { Array.Copy(ps, positions, Math.Min(ps.Length, positions.Length)); }
	}
}

namespace UnityEngine.Rendering
{
	public class SortingGroup : Behaviour
	{
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}
}
