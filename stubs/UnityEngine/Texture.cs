// Part of the stand-in for the Unity engine: textures with real pixels (System.Drawing for PNG/JPEG), sprites, materials, shaders.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, BGRA32 = 14, DXT1 = 10, DXT5 = 12 }

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		internal Color32[] m_Pixels;   // row 0 is the bottom row, as in Unity
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			format = textureFormat;
			Alloc(width, height);
		}
		void Alloc(int w, int h)
		{
			m_Width = Math.Max(0, w); m_Height = Math.Max(0, h);
			m_Pixels = new Color32[m_Width * m_Height];
			for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(205, 205, 205, 255);
		}
		public override int width { get { return m_Width; } set { throw new Exception("Texture2D width is read-only"); } }
		public override int height { get { return m_Height; } set { throw new Exception("Texture2D height is read-only"); } }

		int Index(int x, int y) { return Mathf.Clamp(y, 0, m_Height - 1) * m_Width + Mathf.Clamp(x, 0, m_Width - 1); }
		public Color GetPixel(int x, int y) { return m_Pixels.Length == 0 ? Color.clear : (Color)m_Pixels[Index(x, y)]; }
		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * m_Width - 0.5f, y = v * m_Height - 0.5f;
			int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
			float fx = x - x0, fy = y - y0;
			Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx), b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(a, b, fy);
		}
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < m_Width && y < m_Height) m_Pixels[y * m_Width + x] = color; }
		public Color[] GetPixels() { return GetPixels(0, 0, m_Width, m_Height); }
		public Color[] GetPixels(int miplevel) { return GetPixels(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = m_Pixels[(y + j) * m_Width + x + i];
			return r;
		}
		public void SetPixels(Color[] colors) { SetPixels(0, 0, m_Width, m_Height, colors); }
		public void SetPixels(Color[] colors, int miplevel) { SetPixels(colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public Color32[] GetPixels32() { return (Color32[])m_Pixels.Clone(); }
		public void SetPixels32(Color32[] colors) { Array.Copy(colors, m_Pixels, Math.Min(colors.Length, m_Pixels.Length)); }
		public void SetPixels32(Color32[] colors, int miplevel) { SetPixels32(colors); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) { Alloc(width, height); return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; Alloc(width, height); return true; }

		// Reads from the active render target; the stand-in's render targets are blank (black).
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.black);
		}

		public bool LoadImage(byte[] data) { return LoadImage(data, false); }
		public bool LoadImage(byte[] data, bool markNonReadable)
		{
			try
			{
				using (var ms = new MemoryStream(data))
				using (var img = Image.FromStream(ms))
				using (var bmp = new Bitmap(img))
					FromBitmap(bmp);
				return true;
			}
			catch (Exception)
			{
				// Unity shows a red question mark for data it cannot read
				Alloc(8, 8);
				for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color32(255, 0, 0, 255);
				return false;
			}
		}
		internal void FromBitmap(Bitmap bmp)
		{
			Alloc(bmp.Width, bmp.Height);
			var data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			var row = new byte[m_Width * 4];
			for (int y = 0; y < m_Height; y++)
			{
				Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
				int dst = (m_Height - 1 - y) * m_Width;
				for (int x = 0; x < m_Width; x++)
					m_Pixels[dst + x] = new Color32(row[x * 4 + 2], row[x * 4 + 1], row[x * 4], row[x * 4 + 3]);
			}
			bmp.UnlockBits(data);
		}
		internal Bitmap ToBitmap()
		{
			var bmp = new Bitmap(Math.Max(1, m_Width), Math.Max(1, m_Height), PixelFormat.Format32bppArgb);
			var data = bmp.LockBits(new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			var row = new byte[m_Width * 4];
			for (int y = 0; y < m_Height; y++)
			{
				int src = (m_Height - 1 - y) * m_Width;
				for (int x = 0; x < m_Width; x++)
				{
					Color32 c = m_Pixels[src + x];
					row[x * 4] = c.b; row[x * 4 + 1] = c.g; row[x * 4 + 2] = c.r; row[x * 4 + 3] = c.a;
				}
				Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
			}
			bmp.UnlockBits(data);
			return bmp;
		}
		public byte[] EncodeToPNG()
		{
			using (Bitmap bmp = ToBitmap())
			using (var ms = new MemoryStream()) { bmp.Save(ms, ImageFormat.Png); return ms.ToArray(); }
		}
		public byte[] EncodeToJPG() { return EncodeToJPG(75); }
		public byte[] EncodeToJPG(int quality)
		{
			using (Bitmap bmp = ToBitmap())
			using (var rgb = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb))
			using (var ms = new MemoryStream())
			{
				using (var g = Graphics.FromImage(rgb)) g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
				ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
				var ps = new EncoderParameters(1);
				ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Mathf.Clamp(quality, 1, 100));
				rgb.Save(ms, codec, ps);
				return ms.ToArray();
			}
		}
		internal override Object CloneAsset() { var t = (Texture2D)base.CloneAsset(); t.m_Pixels = (Color32[])m_Pixels.Clone(); return t; }
	}


	public sealed class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			if (texture == null) return null;
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}
		internal static Sprite Blank(string name) { var t = new Texture2D(4, 4) { name = name }; return Create(t, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f)); }
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> m_Props = new Dictionary<string, object>();
		public Shader shader { get; set; }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; name = source.name; m_Props = new Dictionary<string, object>(source.m_Props); }
		internal override Object CloneAsset() { return new Material(this); }
		public void SetColor(string n, Color value) { m_Props[n] = value; }
		public void SetTexture(string n, Texture value) { m_Props[n] = value; }
		public void SetFloat(string n, float value) { m_Props[n] = value; }
	}
}
