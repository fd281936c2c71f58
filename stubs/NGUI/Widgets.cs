// Stand-in for the NGUI interface package (widgets: rects, sprites, textures, labels, panels, the
// root, atlases), written from the game's callers; this is not the real NGUI library. Nothing is
// drawn: each widget holds what is set on it.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
		public AnchorPoint(float relative) { this.relative = relative; }
		public void Set(float relative, float absolute) { this.relative = relative; this.absolute = Mathf.FloorToInt(absolute + 0.5f); }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }
	public UIRect parent { get { return NGUITools.FindInParents<UIRect>(transform.parent); } }

	public void SetAnchor(Transform t)
	{
		foreach (AnchorPoint a in new[] { leftAnchor, rightAnchor, bottomAnchor, topAnchor }) { a.target = t; a.absolute = 0; }
		leftAnchor.relative = bottomAnchor.relative = 0f;
		rightAnchor.relative = topAnchor.relative = 1f;
	}
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		SetAnchor(go == null ? null : go.transform);
		leftAnchor.absolute = left; bottomAnchor.absolute = bottom; rightAnchor.absolute = right; topAnchor.absolute = top;
	}
	// No layout or drawing runs here: a widget keeps the size and position set on it.
	public void ResetAndUpdateAnchors() { }
	public void SetDirty() { }
}

public class UIWidget : UIRect
{
	public enum Pivot { Center, Bottom }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
	public int depth;
	public int width = 100;
	public int height = 100;

	public override float alpha { get { return color.a; } set { color.a = value; } }
	public Vector2 localSize { get { return new Vector2(width, height); } }
	/// <summary>
	/// Stores the size exactly as given. NGUI's SetDimensions can also reshape it to a locked
	/// aspect ratio, and it marks the widget as changed.
	/// </summary>
	public void SetDimensions(int w, int h) { width = w; height = h; }
}

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Vertically }

	public Flip flip = Flip.Nothing;
	public bool invert;
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	UIAtlas mAtlas;
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName = "";
}

public class UITexture : UIBasicSprite
{
	Texture mTexture;
	Material mMaterial;
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
	public Material material { get { return mMaterial; } set { mMaterial = value; } }
}

public class UI2DSprite : UIBasicSprite
{
	Sprite mSprite;
	public Sprite nextSprite { get { return mSprite; } set { mSprite = value; } }
}

public class UILabel : UIWidget
{
	Font mFont;
	string mText = "";
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public Font trueTypeFont { get { return mFont; } set { mFont = value; } }
	public int fontSize = 16;
	public Color effectColor = Color.black;
	public int spacingX;
	public int spacingY;
	public int maxLineCount;
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth;
}

public class UIRoot : MonoBehaviour
{
	public enum Constraint { FitHeight }
	public Constraint constraint = Constraint.FitHeight;
	public int manualHeight = 720;
}

public class UIAtlas : MonoBehaviour
{
	Material mMaterial;
	public Material spriteMaterial { get { return mMaterial; } set { mMaterial = value; } }
}
