// Stand-in for the Unity engine's rendering, legacy GUI and audio (UnityEngine.CoreModule, IMGUIModule,
// AudioModule): textures, materials, meshes, renderers, cameras, GUIText, GUITexture, the OnGUI calls
// and audio sources keep their state for the scripts and the host, and nothing is drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material() { }

		public Material(Material source)
		{
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	public class Mesh : Object
	{
		List<int[]> mSubMeshes = new List<int[]>();

		public Vector3[] vertices { get; set; }
		public Vector3[] normals { get; set; }
		public Vector2[] uv { get; set; }
		public int subMeshCount { get { return mSubMeshes.Count; } }
		public int[] GetTriangles(int submesh) { return mSubMeshes[submesh]; }

		public int[] triangles
		{
			get { return mSubMeshes.Count > 0 ? mSubMeshes[0] : new int[0]; }
			set { mSubMeshes = new List<int[]> { value }; }
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh { get; set; }
	}

	// The renderer's material is its own copy: a clone copies it.
	public class Renderer : Component
	{
		Material mMaterial;

		public bool enabled { get; set; } = true;

		public Material material
		{
			get { return mMaterial ?? (mMaterial = new Material()); }
			set { mMaterial = value; }
		}

		public Material[] materials { get { return new[] { material }; } }

		internal override void OnCloned()
		{
			if (mMaterial != null)
				mMaterial = new Material(mMaterial);
		}
	}

	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5;
		public float fieldOfView { get; set; } = 60;

		public static Camera main
		{
			get
			{
				GameObject go = EngineHost.mObjects.Find(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		// A perspective camera looking along its forward: z is the distance in front of it.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = position.z * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public class GUIText : Behaviour
	{
		Material mMaterial;

		public string text = "";
		public int fontSize;

		public Material material
		{
			get { return mMaterial ?? (mMaterial = new Material()); }
			set { mMaterial = value; }
		}

		internal override void OnCloned()
		{
			if (mMaterial != null)
				mMaterial = new Material(mMaterial);
		}
	}

	// Placed on the screen at the transform's position times the screen size, plus pixelInset.
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			Rect rect = new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			return rect.Contains(screenPosition);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class RectOffset
	{
		public int left;
		public int top;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset overflow = new RectOffset();
		public float fixedWidth;
		public float fixedHeight;

		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	// The immediate-mode GUI: the rects drawn in the current frame are kept for the host.
	public static class GUI
	{
		public static readonly List<Rect> DrawnRects = new List<Rect>();

		public static void DrawTexture(Rect position, Texture image) { DrawnRects.Add(position); }
		public static void BeginGroup(Rect position) { DrawnRects.Add(position); }
		public static void EndGroup() { }

		// While the mouse button is held inside the rect, the value under the pointer.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Vector2 pointer = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			if (Input.GetMouseButton(0) && position.Contains(pointer))
				return leftValue + (rightValue - leftValue) * Mathf.Clamp01((pointer.x - position.x) / position.width);
			return value;
		}
	}
}
