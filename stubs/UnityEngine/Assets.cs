// Stand-in for Unity's engine API (assets: textures, sprites, materials, shaders, fonts, audio clips).
// Blank placeholders that hold what is set on them. Written from the game's callers; this is not
// the real Unity library.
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
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Shelf packing in the given order; the atlas grows in powers of two up to maximumAtlasSize and
		// is scaled down when the textures do not fit. Returns each texture's rect in 0..1 atlas units.
		public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize)
		{
			int n = textures.Length, x = 0, y = 0, row = 0, w = 0;
			int rowWidth = 0;
			foreach (Texture2D t in textures) rowWidth += (t == null ? 0 : t.width) + padding;
			int limit = Math.Max(1, Math.Min(maximumAtlasSize, Pow2(rowWidth)));
			int[] px = new int[n], py = new int[n];
			for (int i = 0; i < n; i++)
			{
				int tw = textures[i] == null ? 0 : textures[i].width, th = textures[i] == null ? 0 : textures[i].height;
				if (x > 0 && x + tw > limit) { x = 0; y += row + padding; row = 0; }
				px[i] = x; py[i] = y;
				x += tw + padding;
				w = Math.Max(w, x - padding);
				row = Math.Max(row, th);
			}
			int h = y + row;
			width = Math.Max(1, Pow2(w)); height = Math.Max(1, Pow2(h));
			float scale = Math.Min(1f, Math.Min((float)maximumAtlasSize / width, (float)maximumAtlasSize / height));
			width = Math.Min(width, maximumAtlasSize); height = Math.Min(height, maximumAtlasSize);
			Rect[] rects = new Rect[n];
			for (int i = 0; i < n; i++)
			{
				int tw = textures[i] == null ? 0 : textures[i].width, th = textures[i] == null ? 0 : textures[i].height;
				rects[i] = new Rect(px[i] * scale / width, py[i] * scale / height, tw * scale / width, th * scale / height);
			}
			return rects;
		}

		static int Pow2(int v) { int p = 1; while (p < v) p <<= 1; return v <= 0 ? 0 : p; }
	}

	public class Sprite : Object { }

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
	}

	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length { get; }
	}
}
