// Stand-in for NGUI's widgets and panel: size, depth, colour and pivot in local transform units; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour {
	public abstract float alpha { get; set; }
	public abstract void SetRect(float x, float y, float width, float height);
}

public class UIWidget : UIRect {
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	public int width = 100, height = 100, depth;
	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;

	public override float alpha { get { return color.a; } set { color.a = value; } }

	// Sizes the widget and moves it so its rect's bottom-left corner is at (x, y).
	public override void SetRect(float x, float y, float width, float height) {
		this.width = Mathf.RoundToInt(width);
		this.height = Mathf.RoundToInt(height);
		int p = (int)pivot;
		float px = (p % 3) * 0.5f, py = 1f - (p / 3) * 0.5f;
		transform.localPosition = new Vector3(x + px * this.width, y + py * this.height, transform.localPosition.z);
	}

	public virtual void MakePixelPerfect() { }
}

// An atlas holds no images here: every sprite in it has the placeholder size.
public class UIAtlas : MonoBehaviour {
	public int spriteWidth = 100, spriteHeight = 100;
}

public class UISprite : UIWidget {
	public string spriteName;
	public UIAtlas atlas;
	public float fillAmount = 1f;

	public override void MakePixelPerfect() {
		if (atlas == null) return;
		width = atlas.spriteWidth;
		height = atlas.spriteHeight;
	}
}

public class UITexture : UIWidget {
	public Texture mainTexture;

	public override void MakePixelPerfect() {
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UILabel : UIWidget {
	public string text = "";
	public int fontSize = 16;
}

public class UIPanel : UIRect {
	public Vector2 clipOffset;
	public UIDrawCall.Clipping clipping;
	public Rect clipRegion;
	[SerializeField] float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }

	public override void SetRect(float x, float y, float width, float height) {
		clipRegion = new Rect(x, y, width, height);
	}
}

public static class UIDrawCall {
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }
}
