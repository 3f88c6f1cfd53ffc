// Stand-in for the engine's rendering side: nothing is drawn; sprites and textures are blank placeholders
// with a size, renderers report bounds (sprite size times lossy scale), and the orthographic camera maps
// screen pixels to the world and back.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; internal set; } = 540;
		public static int height { get; internal set; } = 960;
	}

	public class Texture : Object {
		[SerializeField] internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public class Texture2D : Texture {
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) {}
		/// <summary>Reads the screen into the texture: the screen is blank here.</summary>
		public void ReadPixels(Rect source, int destX, int destY) {}
		public void Apply() {}
	}

	public sealed class Sprite : Object {
		Rect m_Rect;
		float m_PixelsPerUnit;
		public Texture2D texture { get; private set; }
		public Rect rect { get { return m_Rect; } }
		public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
		public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width / m_PixelsPerUnit, m_Rect.height / m_PixelsPerUnit, 0)); } }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100) {
			return new Sprite { texture = texture, m_Rect = rect, m_PixelsPerUnit = pixelsPerUnit, objectName = texture != null ? texture.name : "" };
		}
	}

	public class Renderer : Behaviour {
		internal virtual Vector3 localSize { get { return Vector3.zero; } }
		public Bounds bounds {
			get {
				var s = transform.lossyScale;
				return new Bounds(transform.position, Vector3.Scale(localSize, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z))));
			}
		}
	}
	public sealed class SpriteRenderer : Renderer {
		[SerializeField] Sprite m_Sprite;
		[SerializeField] Color m_Color = Color.white;
		[SerializeField] bool m_FlipX;
		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
		public Color color { get { return m_Color; } set { m_Color = value; } }
		public bool flipX { get { return m_FlipX; } set { m_FlipX = value; } }
		internal override Vector3 localSize { get { return m_Sprite != null ? m_Sprite.bounds.size : Vector3.zero; } }
	}

	public class Collider : Behaviour {}
	public sealed class BoxCollider : Collider {}

	public sealed class Camera : Behaviour {
		[SerializeField] float m_OrthographicSize = 5;
		[SerializeField] Rect m_Rect = new Rect(0, 0, 1, 1);
		public float orthographicSize { get { return m_OrthographicSize; } set { m_OrthographicSize = value; } }
		public Rect rect { get { return m_Rect; } set { m_Rect = value; } }
		/// <summary>The enabled camera on the active object named "Main Camera".</summary>
		public static Camera main {
			get {
				var go = GameObject.Find("Main Camera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}
		Vector3 HalfSize { get { return new Vector3(m_OrthographicSize * Screen.width / Screen.height, m_OrthographicSize, 1); } }
		/// <summary>Orthographic: z of the screen point is the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * HalfSize.x, c.y + (p.y / Screen.height * 2 - 1) * HalfSize.y, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			var c = transform.position;
			return new Vector3(((p.x - c.x) / HalfSize.x + 1) / 2 * Screen.width, ((p.y - c.y) / HalfSize.y + 1) / 2 * Screen.height, p.z - c.z);
		}
	}
}
