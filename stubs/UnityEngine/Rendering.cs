// Part of the stand-in for the Unity engine: cameras, renderers, meshes, render targets, webcams, displays, video (plain data).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public float orthographicSize { get; set; } = 5;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public RenderTexture targetTexture { get; set; }
		public void Render() { }
		// A ray from the camera's position through the screen point (a plain pinhole model).
		public Ray ScreenPointToRay(Vector3 p)
		{
			float h = (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad), w = h * Screen.width / Mathf.Max(1, Screen.height);
			var d = new Vector3((p.x / Mathf.Max(1, Screen.width) * 2 - 1) * w, (p.y / Mathf.Max(1, Screen.height) * 2 - 1) * h, 1);
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }
		public int depth { get; set; }
		public RenderTexture(int width, int height, int depth) { m_Width = width; m_Height = height; this.depth = depth; }
		RenderTexture() : this(256, 256, 24) { }
	}

	public class MeshRenderer : Component
	{
		Material m_Material;
		public bool enabled { get; set; } = true;
		public Material material { get { return m_Material ?? (m_Material = new Material(Shader.Find("Standard"))); } set { m_Material = value; } }
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;
		public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Vector2[] uv2 { get; set; } = new Vector2[0];
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; uv2 = new Vector2[0]; }
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}

	// No camera is attached: the device list holds one virtual camera giving blank frames.
	public sealed class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new[] { new WebCamDevice { name = "Virtual Camera" } }; } }
		public WebCamTexture(string deviceName) { m_Width = 640; m_Height = 480; }
		public void Play() { }
		public void Stop() { }
		public Color32[] GetPixels32(Color32[] colors)
		{
			if (colors == null || colors.Length < m_Width * m_Height) colors = new Color32[m_Width * m_Height];
			for (int i = 0; i < colors.Length; i++) colors[i] = new Color32(0, 0, 0, 255);
			return colors;
		}
	}

	public class Display
	{
		public static Display[] displays { get; } = { new Display() };
		public void Activate(int width, int height, int refreshRate) { }
	}

	public static class LayerMask
	{
		static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Camera01", "Camera02", "Camera03", "Camera04" };
		public static string LayerToName(int layer) { return layer >= 0 && layer < s_Names.Length ? s_Names[layer] : ""; }
		public static int NameToLayer(string layerName) { return Array.IndexOf(s_Names, layerName); }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine.Video
{
	public sealed class VideoPlayer : Behaviour
	{
		public string url { get; set; }
		public void Play() { }
		public void Stop() { }
	}
}
