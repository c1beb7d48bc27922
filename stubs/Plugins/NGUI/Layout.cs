// Replacement for NGUI (Tasharen's UI library), written from its callers in src: layout and scrolling
// (UIRoot, UIGrid, UITable, UIAnchor, UIViewport, UIScrollView, UIDragScrollView, SpringPanel).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Top of a UI: the virtual screen height its content is laid out for.</summary>
public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>Flexible: the screen height kept within minimum..maximum; otherwise manualHeight.</summary>
	public int activeHeight
	{
		// ConstrainedOnMobiles always uses manualHeight in this stub, while NGUI's UIRoot treats
		// ConstrainedOnMobiles as Flexible on non-mobile platforms.
		get { return scalingStyle == Scaling.Flexible ? Mathf.Clamp(Screen.height, minimumHeight, maximumHeight) : manualHeight; }
	}

	public float pixelSizeAdjustment { get { return Screen.height > 0 ? (float)activeHeight / Screen.height : 1f; } }
}

/// <summary>Places its active children in cells of cellWidth x cellHeight, maxPerLine to a line.</summary>
public partial class UIGrid : UIWidgetContainer
{
	public delegate void OnReposition ();
	public enum Arrangement { Horizontal, Vertical, CellSnap }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;
	public System.Comparison<Transform> onCustomSort;

	protected bool mReposition = false;

	/// <summary>Set to lay the grid out on its next Update.</summary>
	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	public static int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }
	public static int SortHorizontal (Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	public static int SortVertical (Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	/// <summary>The children that take a cell (the active ones unless hideInactive is off), sorted.</summary>
	public List<Transform> GetChildList ()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) StableSort(list, SortByName);
		else if (sorting == Sorting.Horizontal) StableSort(list, SortHorizontal);
		else if (sorting == Sorting.Vertical) StableSort(list, SortVertical);
		else if (sorting == Sorting.Custom && onCustomSort != null) StableSort(list, onCustomSort);
		return list;
	}

	/// <summary>
	/// Children that compare equal keep their child order here, while NGUI sorts with List.Sort,
	/// which does not promise to keep that order.
	/// </summary>
	internal static void StableSort (List<Transform> list, System.Comparison<Transform> cmp)
	{
		Transform[] a = list.ToArray();
		int[] order = new int[a.Length];
		for (int i = 0; i < order.Length; ++i) order[i] = i;
		System.Array.Sort(order, (x, y) => { int c = cmp(a[x], a[y]); return c != 0 ? c : x.CompareTo(y); });
		for (int i = 0; i < order.Length; ++i) list[i] = a[order[i]];
	}

	public Transform GetChild (int index)
	{
		List<Transform> list = GetChildList();
		return index >= 0 && index < list.Count ? list[index] : null;
	}

	protected virtual void Start () { Reposition(); }

	protected virtual void Update () { if (mReposition) Reposition(); }

	public virtual void Reposition ()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0, maxX = 0, maxY = 0;
		// CellSnap is laid out in sequence like Horizontal in this stub, while NGUI's CellSnap
		// rounds each child's existing position to the nearest cell and does not reorder children.
		bool horizontal = arrangement != Arrangement.Vertical;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float z = t.localPosition.z;
			t.localPosition = horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (x > maxX) maxX = x;
			if (y > maxY) maxY = y;
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (pivot != UIWidget.Pivot.TopLeft && list.Count > 0)
		{
			Vector2 po = NGUIMath.GetPivotOffset(pivot);
			float w = (horizontal ? maxX : maxY) * cellWidth, h = (horizontal ? maxY : maxX) * cellHeight;
			float fx = Mathf.Lerp(0f, w, po.x), fy = Mathf.Lerp(-h, 0f, po.y);
			for (int i = 0; i < list.Count; ++i)
			{
				Vector3 p = list[i].localPosition;
				list[i].localPosition = new Vector3(p.x - fx, p.y - fy, p.z);
			}
		}
		if (onReposition != null) onReposition();
	}
}

/// <summary>Places its active children in rows of `columns` cells sized to the widgets they hold, padding around each.</summary>
public class UITable : UIWidgetContainer
{
	public delegate void OnReposition ();
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;
	public System.Comparison<Transform> onCustomSort;

	protected bool mReposition = false;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	public List<Transform> GetChildList ()
	{
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || (t != null && t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) UIGrid.StableSort(list, UIGrid.SortByName);
		else if (sorting == Sorting.Horizontal) UIGrid.StableSort(list, UIGrid.SortHorizontal);
		else if (sorting == Sorting.Vertical) UIGrid.StableSort(list, UIGrid.SortVertical);
		else if (sorting == Sorting.Custom && onCustomSort != null) UIGrid.StableSort(list, onCustomSort);
		return list;
	}

	protected virtual void Start () { Reposition(); }

	protected virtual void Update () { if (mReposition) Reposition(); }

	public virtual void Reposition ()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int n = list.Count, cols = columns > 0 ? Mathf.Min(columns, Mathf.Max(n, 1)) : Mathf.Max(n, 1);
		int rows = (n + cols - 1) / cols;
		Vector3[] mins = new Vector3[n], maxs = new Vector3[n];
		float[] colW = new float[cols], rowH = new float[Mathf.Max(rows, 1)];
		for (int i = 0; i < n; ++i)
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i], !hideInactive);
			Vector3 s = list[i].localScale, c = b.center, h = b.size * 0.5f;
			mins[i] = new Vector3((c.x - h.x) * s.x, (c.y - h.y) * s.y);
			maxs[i] = new Vector3((c.x + h.x) * s.x, (c.y + h.y) * s.y);
			colW[i % cols] = Mathf.Max(colW[i % cols], maxs[i].x - mins[i].x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], maxs[i].y - mins[i].y);
		}
		float totalW = 0f, totalH = 0f;
		for (int c = 0; c < cols; ++c) totalW += colW[c] + padding.x * 2f;
		for (int r = 0; r < rows; ++r) totalH += rowH[r] + padding.y * 2f;
		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float ox = Mathf.Lerp(0f, totalW, po.x), oy = Mathf.Lerp(-totalH, 0f, po.y);
		float y = 0f;
		for (int r = 0, i = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && i < n; ++c, ++i)
			{
				Transform t = list[i];
				float px = x + padding.x - mins[i].x - ox;
				float py = direction == Direction.Down ? -(y + padding.y) - maxs[i].y - oy : y + padding.y - mins[i].y + oy;
				t.localPosition = new Vector3(px, py, t.localPosition.z);
				x += colW[c] + padding.x * 2f;
			}
			y += rowH[r] + padding.y * 2f;
		}
		if (onReposition != null) onReposition();
	}
}

/// <summary>Keeps this object on a side of a container widget / panel, or of the screen.</summary>
public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Camera uiCamera;
	public GameObject container;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	void Start () { if (uiCamera == null) uiCamera = UICamera.mainCamera; }

	void Update ()
	{
		float fx = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f : side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 1f : 0.5f;
		float fy = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f : side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 1f : 0.5f;
		Transform parent = transform.parent;
		float x0, y0, x1, y1;
		if (container != null)
		{
			Vector3[] c = NGUIMath.WorldCornersOf(container.transform);
			if (parent != null) for (int i = 0; i < 4; ++i) c[i] = parent.InverseTransformPoint(c[i]);
			x0 = c[0].x; y0 = c[0].y; x1 = c[2].x; y1 = c[2].y;
		}
		else
		{
			// Without a container, the area is the screen in pixels, centred on the parent's
			// origin, and uiCamera is never read. NGUI's UIAnchor maps the camera's screen
			// rectangle into the parent's space instead.
			x0 = -Screen.width * 0.5f; y0 = -Screen.height * 0.5f; x1 = -x0; y1 = -y0;
		}
		float w = x1 - x0, h = y1 - y0;
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Lerp(x0, x1, fx) + relativeOffset.x * w + pixelOffset.x,
			Mathf.Lerp(y0, y1, fy) + relativeOffset.y * h + pixelOffset.y, pos.z);
		if (runOnlyOnce) enabled = false;
	}
}

/// <summary>Fits a camera's view to the rectangle between two transforms.</summary>
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	/// <summary>
	/// Only the camera default is set, so nothing here changes the camera. NGUI's UIViewport
	/// recomputes the camera's rect and orthographic size from the two corners every LateUpdate.
	/// </summary>
	void Start () { if (sourceCamera == null) sourceCamera = Camera.main; }
}

/// <summary>Content of a clipped panel that is moved by drags, wheel scrolls and springs. Moving it
/// shifts the transform one way and the panel's clipOffset the other, so the visible area stays put.
/// As in NGUI, a scroll view comes with its panel.</summary>
[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification ();
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public bool restrictWithinPanel = true;
	public bool disableDragIfFits = false;
	public float scrollWheelFactor = 0.25f;
	public float momentumAmount = 35f;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public OnDragNotification onDragStarted, onDragFinished, onMomentumMove, onStoppedMoving;

	protected Vector3 mMomentum = Vector3.zero;
	protected bool mPressed = false;
	bool mMoving = false;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }
	public bool isDragging { get { return mPressed && UICamera.isDragging; } }
	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); } }

	/// <summary>Bounds of the content in this transform's space.</summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	/// <summary>Content edges where the view may rest: x = left, y = right, z = top, w = bottom
	/// (the view's center at each end); content smaller than the view rests at its left / top.</summary>
	bool Limits (Vector4 clip, out Vector4 limits)
	{
		Bounds b = bounds;
		limits = Vector4.zero;
		if (b.size.x == 0f && b.size.y == 0f) return false;
		float hx = clip.z * 0.5f, hy = clip.w * 0.5f;
		Vector3 c = b.center, h = b.size * 0.5f;
		float left = c.x - h.x + hx, right = Mathf.Max(left, c.x + h.x - hx);
		float top = c.y + h.y - hy, bottom = Mathf.Min(top, c.y - h.y + hy);
		limits = new Vector4(left, right, top, bottom);
		return true;
	}

	/// <summary>False when the content fits within the view along the axes it may move on.</summary>
	public bool shouldMove
	{
		get
		{
			UIPanel p = panel;
			if (p == null) return true;
			Vector4 clip = p.finalClipRegion;
			Bounds b = bounds;
			return (canMoveHorizontally && b.size.x > clip.z) || (canMoveVertically && b.size.y > clip.w);
		}
	}

	public void MoveRelative (Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null) { Vector2 co = p.clipOffset; co.x -= relative.x; co.y -= relative.y; p.clipOffset = co; }
	}

	/// <summary>0..1 on each axis: 0 shows the left / top end of the content, 1 the right / bottom end.</summary>
	public virtual void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		// updateScrollbars is ignored in this stub, while NGUI refreshes the attached scrollbars
		// when it is true.
		UIPanel p = panel;
		if (p == null) return;
		DisableSpring();
		Vector4 clip = p.finalClipRegion, lim;
		if (!Limits(clip, out lim)) return;
		float dx = canMoveHorizontally ? Mathf.Lerp(lim.x, lim.y, x) - clip.x : 0f;
		float dy = canMoveVertically ? Mathf.Lerp(lim.z, lim.w, y) - clip.y : 0f;
		MoveRelative(new Vector3(-dx, -dy, 0f));
		mMomentum = Vector3.zero;
	}

	public void ResetPosition () { SetDragAmount(0f, 0f, false); }

	public void DisableSpring ()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	/// <summary>Offset that brings the content back within the view (zero when it already is).</summary>
	Vector3 ConstrainOffset ()
	{
		UIPanel p = panel;
		if (p == null) return Vector3.zero;
		Vector4 clip = p.finalClipRegion, lim;
		if (!Limits(clip, out lim)) return Vector3.zero;
		float dx = canMoveHorizontally ? Mathf.Clamp(clip.x, lim.x, lim.y) - clip.x : 0f;
		float dy = canMoveVertically ? Mathf.Clamp(clip.y, lim.w, lim.z) - clip.y : 0f;
		return new Vector3(-dx, -dy, 0f);
	}

	/// <summary>Brings the content back within the view, at once or by a SpringPanel; true if it had to move.</summary>
	public bool RestrictWithinBounds (bool instant)
	{
		Vector3 off = ConstrainOffset();
		if (off.sqrMagnitude < 0.01f) return false;
		if (instant || dragEffect != DragEffect.MomentumAndSpring) MoveRelative(off);
		else SpringPanel.Begin(gameObject, transform.localPosition + off, 13f).strength = 8f;
		mMomentum = Vector3.zero;
		return true;
	}

	/// <summary>Mouse-wheel style scroll: delta steps of scrollWheelFactor of the scrollable length.</summary>
	public void Scroll (float delta)
	{
		UIPanel p = panel;
		if (p == null || scrollWheelFactor == 0f) return;
		DisableSpring();
		Vector4 clip = p.finalClipRegion, lim;
		if (!Limits(clip, out lim)) return;
		// The move is applied at once, then clamped to the content's limits. For example, delta 1
		// with factor 0.25 over limits 100..500 moves the content by 100. NGUI instead accumulates
		// the scroll and turns it into momentum in LateUpdate.
		float step = delta * scrollWheelFactor;
		float mx = canMoveHorizontally ? step * (lim.y - lim.x) : 0f;
		float my = canMoveVertically ? step * (lim.z - lim.w) : 0f;
		MoveRelative(new Vector3(-mx, -my, 0f));
		RestrictWithinBounds(true);
	}

	/// <summary>Applies the current position: keeps the content within bounds.</summary>
	public void UpdatePosition () { if (restrictWithinPanel) RestrictWithinBounds(true); }

	public void Press (bool pressed)
	{
		if (pressed)
		{
			mPressed = true;
			mMomentum = Vector3.zero;
			DisableSpring();
			if (onDragStarted != null) onDragStarted();
			return;
		}
		if (!mPressed) return;
		mPressed = false;
		if (onDragFinished != null) onDragFinished();
		mMoving = true;
		if (dragEffect == DragEffect.None || mMomentum.sqrMagnitude < 0.01f) Settle();
	}

	/// <summary>Moves by the current touch's delta along the allowed axes.</summary>
	public void Drag ()
	{
		UICamera.MouseOrTouch touch = UICamera.currentTouch;
		if (touch == null || (disableDragIfFits && !shouldMove)) return;
		// The touch's screen-pixel delta is added directly to localPosition in this stub, while
		// NGUI projects the touch onto a plane to get a world-space offset.
		Vector3 d = new Vector3(canMoveHorizontally ? touch.delta.x : 0f, canMoveVertically ? touch.delta.y : 0f, 0f);
		if (movement == Movement.Custom) d = new Vector3(d.x * customMovement.x, d.y * customMovement.y, 0f);
		MoveRelative(d);
		mMomentum = d * (momentumAmount * 0.01f);
	}

	void Settle ()
	{
		mMomentum = Vector3.zero;
		mMoving = false;
		bool sprang = restrictWithinPanel && RestrictWithinBounds(false);
		if (!sprang && onStoppedMoving != null) onStoppedMoving();
	}

	void LateUpdate ()
	{
		if (mPressed || !mMoving) return;
		if (dragEffect == DragEffect.None || mMomentum.sqrMagnitude < 0.01f) { Settle(); return; }
		mMomentum *= 1f - NGUIMath.SpringLerp(9f, Time.deltaTime);
		MoveRelative(mMomentum);
		if (onMomentumMove != null) onMomentumMove();
		if (restrictWithinPanel && dragEffect == DragEffect.MomentumAndSpring && ConstrainOffset().sqrMagnitude > 0.01f) Settle();
	}

	internal void NotifySpringFinished () { if (!mPressed && onStoppedMoving != null) onStoppedMoving(); }
}

/// <summary>Forwards presses and drags on this object to a scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start () { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); }
	void OnPress (bool pressed) { if (scrollView == null) Start(); if (scrollView != null && enabled) scrollView.Press(pressed); }
	/// <summary>
	/// No OnScroll handler is defined here, so mouse-wheel input over this object is not passed on,
	/// while NGUI's UIDragScrollView forwards it to scrollView.Scroll.
	/// </summary>
	void OnDrag (Vector2 delta) { if (scrollView == null) Start(); if (scrollView != null && enabled) scrollView.Drag(); }
}

/// <summary>Moves a panel towards target each frame (clipOffset the other way), then turns itself off.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	void Update ()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, NGUIMath.SpringLerp(strength, Time.deltaTime));
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		transform.localPosition = after;
		UIPanel p = GetComponent<UIPanel>();
		if (p != null) { Vector3 off = after - before; Vector2 co = p.clipOffset; co.x -= off.x; co.y -= off.y; p.clipOffset = co; }
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
		UIScrollView sv = GetComponent<UIScrollView>();
		if (sv != null) sv.NotifySpringFinished();
	}
}
