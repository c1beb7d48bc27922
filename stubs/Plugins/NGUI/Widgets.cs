// Replacement for NGUI (Tasharen's UI library), written from its callers in src: the widgets
// (UIRect, UIWidget, UIBasicSprite, UISprite, UITexture, UILabel, UIPanel, UIAtlas, UISpriteData, UIDrawCall).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: alpha, the parent rect and the four anchors.</summary>
public abstract class UIRect : MonoBehaviour
{
	public enum AnchorUpdate { OnEnable, OnUpdate, OnStart }

	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;
		public AnchorPoint () { }
		public AnchorPoint (float relative) { this.relative = relative; }
		public void Set (Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
		public void Set (float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
		public void Set (GameObject target, float relative, float absolute) { Set(target != null ? target.transform : null, relative, absolute); }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);
	public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

	public abstract float alpha { get; set; }

	/// <summary>Nearest UIRect above this one in the hierarchy.</summary>
	public UIRect parent
	{
		get
		{
			Transform t = transform.parent;
			return t != null ? NGUITools.FindInParents<UIRect>(t.gameObject) : null;
		}
	}

	public bool isAnchored
	{
		get { return leftAnchor.target != null || rightAnchor.target != null || bottomAnchor.target != null || topAnchor.target != null; }
	}

	/// <summary>Anchors all four sides to the target's edges, inset by the given pixels.</summary>
	public void SetAnchor (GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.Set(t, 0f, left);
		rightAnchor.Set(t, 1f, right);
		bottomAnchor.Set(t, 0f, bottom);
		topAnchor.Set(t, 1f, top);
		UpdateAnchors();
	}

	public void SetAnchor (Transform t)
	{
		leftAnchor.Set(t, 0f, 0);
		rightAnchor.Set(t, 1f, 0);
		bottomAnchor.Set(t, 0f, 0);
		topAnchor.Set(t, 1f, 0);
		UpdateAnchors();
	}

	public void ResetAndUpdateAnchors () { UpdateAnchors(); }

	public void UpdateAnchors () { if (isAnchored) OnAnchor(); }

	/// <summary>Left, bottom, right and top of the anchor targets, in this rect's parent space (NaN for a free side).</summary>
	protected Vector4 AnchorEdges ()
	{
		return new Vector4(Edge(leftAnchor, true), Edge(bottomAnchor, false), Edge(rightAnchor, true), Edge(topAnchor, false));
	}

	float Edge (AnchorPoint a, bool horizontal)
	{
		if (a.target == null) return float.NaN;
		Vector3[] c = NGUIMath.WorldCornersOf(a.target);
		Transform p = transform.parent;
		for (int i = 0; i < 4; ++i) if (p != null) c[i] = p.InverseTransformPoint(c[i]);
		float lo = horizontal ? c[0].x : c[0].y, hi = horizontal ? c[2].x : c[2].y;
		return Mathf.Lerp(lo, hi, a.relative) + a.absolute;
	}

	protected virtual void OnAnchor () { }

	protected virtual void Start () { UpdateAnchors(); }

	protected virtual void Update () { if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors(); }
}

/// <summary>A rectangle of the UI: size, pivot, depth and color.</summary>
public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float aspectRatio = 1f;
	public bool autoResizeBoxCollider = false;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	public int width
	{
		get { return mWidth; }
		set
		{
			// Any width is stored as given here, even one below two, and the same holds for
			// height; NGUI's setters raise a value under minWidth or minHeight to that minimum
			// first.
			mWidth = value;
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth && aspectRatio != 0f) mHeight = Mathf.RoundToInt(mWidth / aspectRatio);
			OnResize();
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			mHeight = value;
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(mHeight * aspectRatio);
			OnResize();
		}
	}

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>Bottom-left, top-left, top-right, bottom-right in local space.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(gameObject); } }

	/// <summary>The draw call of the panel this widget is drawn by (null without a panel).</summary>
	public UIDrawCall drawCall { get { UIPanel p = panel; return p != null ? p.GetDrawCall() : null; } }

	/// <summary>A widget that shows makes its panel's draw call, as NGUI's panel draws its widgets with one (UIPanel.drawCalls).</summary>
	protected override void Start () { base.Start(); UIPanel p = GetComponentInParent<UIPanel>(); if (p != null) p.GetDrawCall(); }

	public virtual void MakePixelPerfect ()
	{
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), pos.z);
	}

	protected virtual void OnResize ()
	{
		if (!autoResizeBoxCollider) return;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null) NGUITools.UpdateWidgetCollider(box, this);
	}

	protected override void OnAnchor ()
	{
		Vector4 e = AnchorEdges();
		Vector3 pos = transform.localPosition;
		Vector2 po = pivotOffset;
		float left = pos.x - po.x * mWidth, bottom = pos.y - po.y * mHeight;
		float right = left + mWidth, top = bottom + mHeight;
		if (!float.IsNaN(e.x)) left = e.x;
		if (!float.IsNaN(e.y)) bottom = e.y;
		if (!float.IsNaN(e.z)) right = e.z; else if (!float.IsNaN(e.x)) right = left + mWidth;
		if (!float.IsNaN(e.w)) top = e.w; else if (!float.IsNaN(e.y)) top = bottom + mHeight;
		if (float.IsNaN(e.x) && !float.IsNaN(e.z)) left = right - mWidth;
		if (float.IsNaN(e.y) && !float.IsNaN(e.w)) bottom = top - mHeight;
		mWidth = Mathf.RoundToInt(right - left);
		mHeight = Mathf.RoundToInt(top - bottom);
		transform.localPosition = new Vector3(left + po.x * mWidth, bottom + po.y * mHeight, pos.z);
		OnResize();
	}
}

/// <summary>Shared part of UISprite and UITexture.</summary>
public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

	public Type type = Type.Simple;
	public FillDirection fillDirection = FillDirection.Radial360;
	public bool invert = false;
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public float pixelSize { get { return mAtlas != null ? mAtlas.pixelSize : 1f; } }

	/// <summary>The sprite's data in its atlas; a sprite with no atlas (its art is not here) is blank, of the widget's size.</summary>
	public UISpriteData GetAtlasSprite () { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : new UISpriteData { name = mSpriteName, width = mWidth, height = mHeight }; }

	/// <summary>Sizes the sprite to its atlas rectangle plus padding.</summary>
	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		UISpriteData sd = GetAtlasSprite();
		if (sd == null || type == Type.Sliced || type == Type.Tiled) return;
		float ps = pixelSize;
		// The rounded size is used as it is here, odd or even; NGUI's UISprite adds one to an odd
		// width or height before setting it.
		mWidth = Mathf.RoundToInt(ps * (sd.width + sd.paddingLeft + sd.paddingRight));
		mHeight = Mathf.RoundToInt(ps * (sd.height + sd.paddingTop + sd.paddingBottom));
		OnResize();
	}
}

public class UITexture : UIBasicSprite
{
	/// <summary>
	/// Every UITexture here starts with a new material of its own; in NGUI a UITexture's material
	/// is null until one is assigned.
	/// </summary>
	public Material material = new Material(Shader.Find("Unlit/Transparent Colored"));  // a prefab's texture has one
}

[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x, y, width, height;
	public int borderLeft, borderRight, borderTop, borderBottom;
	public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

/// <summary>A set of named sprites.</summary>
public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public float pixelSize = 1f;
	public Material spriteMaterial;

	public UISpriteData GetSprite (string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		for (int i = 0; i < spriteList.Count; ++i) if (spriteList[i] != null && spriteList[i].name == name) return spriteList[i];
		return null;
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;

	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int spacingX = 0;
	public int spacingY = 0;
	public int maxLineCount = 0;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;

	public string text { get { return mText; } set { mText = value ?? ""; ProcessText(); } }
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Max(1, value); ProcessText(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; ProcessText(); } }

	/// <summary>The text wrapped to the label's width, as last laid out.</summary>
	public string processedText { get; private set; }

	/// <summary>Puts this label's settings into NGUIText for the layout calls that follow.</summary>
	public void UpdateNGUIText ()
	{
		NGUIText.fontSize = mFontSize;
		NGUIText.spacingX = spacingX;
		NGUIText.spacingY = spacingY;
		NGUIText.alignment = alignment;
		NGUIText.maxLines = maxLineCount;
		bool freeW = mOverflow == Overflow.ResizeFreely;
		bool freeH = freeW || mOverflow == Overflow.ResizeHeight;
		NGUIText.rectWidth = freeW ? 1000000 : mWidth;
		NGUIText.rectHeight = freeH ? 1000000 : mHeight;
	}

	void ProcessText ()
	{
		UpdateNGUIText();
		string wrapped;
		NGUIText.WrapText(mText, out wrapped, false);
		processedText = wrapped;
		if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
		Vector2 size = NGUIText.CalculatePrintedSize(wrapped);
		if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(2, Mathf.CeilToInt(size.x));
		mHeight = Mathf.Max(2, Mathf.CeilToInt(size.y));
		OnResize();
	}

	/// <summary>The [url=...] link under the world position, or null.</summary>
	public string GetUrlAtPosition (Vector3 worldPos)
	{
		string s = processedText ?? mText;
		if (string.IsNullOrEmpty(s)) return null;
		UpdateNGUIText();
		BetterList<Vector3> verts = new BetterList<Vector3>();
		BetterList<int> indices = new BetterList<int>();
		NGUIText.PrintApproximateCharacterPositions(s, verts, indices);
		Vector3 local = transform.InverseTransformPoint(worldPos);
		Vector2 po = pivotOffset;
		local.x += po.x * mWidth;
		local.y -= (1f - po.y) * mHeight;
		int best = -1; float bestD = float.MaxValue;
		for (int i = 0; i < verts.size; ++i)
		{
			float dx = verts[i].x - local.x, dy = verts[i].y - local.y;
			float d = dx * dx + dy * dy;
			if (d < bestD) { bestD = d; best = indices[i]; }
		}
		if (best < 0) return null;
		int open = s.LastIndexOf("[url=", best, System.StringComparison.Ordinal);
		if (open < 0) return null;
		int close = s.LastIndexOf("[/url]", best, System.StringComparison.Ordinal);
		if (close > open) return null;
		int end = s.IndexOf(']', open);
		return end > open ? s.Substring(open + 5, end - open - 5) : null;
	}
}

/// <summary>A rectangle of the screen that draws and clips its widgets.</summary>
public class UIPanel : UIRect
{
	public delegate void OnClippingMoved (UIPanel panel);

	public static List<UIPanel> list = new List<UIPanel>();

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Vector4 mClipRange = Vector4.zero;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector2 clipSoftness = new Vector2(4f, 4f);
	public int startingRenderQueue = 3000;
	public OnClippingMoved onClipMove;
	[System.NonSerialized] public List<UIDrawCall> drawCalls = new List<UIDrawCall>();

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	/// <summary>Center (x, y) and size (z, w) of the visible area in local space; the screen when not clipping.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			Vector4 r = mClipRange;
			if (clipping == UIDrawCall.Clipping.None || r.z <= 0f || r.w <= 0f)
			{
				r.z = Screen.width;
				r.w = Screen.height;
			}
			return new Vector4(r.x + mClipOffset.x, r.y + mClipOffset.y, r.z, r.w);
		}
	}

	public float width { get { return finalClipRegion.z; } }
	public float height { get { return finalClipRegion.w; } }

	public Vector3[] localCorners
	{
		get
		{
			Vector4 r = finalClipRegion;
			float x0 = r.x - r.z * 0.5f, y0 = r.y - r.w * 0.5f, x1 = x0 + r.z, y1 = y0 + r.w;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	public void Refresh () { for (int i = 0; i < drawCalls.Count; ++i) drawCalls[i].renderQueue = startingRenderQueue + i; }

	/// <summary>The panel's draw call, made on first use.</summary>
	public UIDrawCall GetDrawCall ()
	{
		if (drawCalls.Count == 0)
		{
			GameObject go = new GameObject("_UIDrawCall [" + name + "]");
			UIDrawCall dc = go.AddComponent<UIDrawCall>();
			dc.panel = this;
			drawCalls.Add(dc);
			Refresh();
		}
		return drawCalls[0];
	}

	protected override void OnAnchor ()
	{
		Vector4 e = AnchorEdges();
		Vector4 r = mClipRange;
		Vector3 pos = transform.localPosition;
		float left = r.x - r.z * 0.5f + pos.x, right = left + r.z, bottom = r.y - r.w * 0.5f + pos.y, top = bottom + r.w;
		if (!float.IsNaN(e.x)) left = e.x;
		if (!float.IsNaN(e.z)) right = e.z;
		if (!float.IsNaN(e.y)) bottom = e.y;
		if (!float.IsNaN(e.w)) top = e.w;
		mClipRange = new Vector4((left + right) * 0.5f - pos.x, (bottom + top) * 0.5f - pos.y, right - left, top - bottom);
	}

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.Remove(this); }
	void OnDestroy () { for (int i = 0; i < drawCalls.Count; ++i) if (drawCalls[i] != null) Destroy(drawCalls[i].gameObject); drawCalls.Clear(); }
}

/// <summary>The batch a panel draws its widgets with.</summary>
public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
	public int renderQueue = 3000;
	public UIPanel panel;
}
