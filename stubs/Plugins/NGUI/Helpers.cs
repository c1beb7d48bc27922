// Replacement for NGUI (Tasharen's UI library), written from its callers in src: helpers
// (BetterList<T>, NGUITools, NGUIMath, NGUIText).
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>A growable array whose buffer and size are public.</summary>
public class BetterList<T> : IEnumerable<T>
{
	public T[] buffer = new T[8];
	public int size = 0;

	public T this[int i] { get { return buffer[i]; } set { buffer[i] = value; } }

	public void Add (T item)
	{
		if (size == buffer.Length) System.Array.Resize(ref buffer, buffer.Length * 2);
		buffer[size++] = item;
	}

	public void RemoveAt (int index)
	{
		if (index < 0 || index >= size) return;
		--size;
		System.Array.Copy(buffer, index + 1, buffer, index, size - index);
		buffer[size] = default(T);
	}

	public void Clear () { size = 0; }
	public void Release () { size = 0; buffer = new T[8]; }

	public T[] ToArray ()
	{
		T[] a = new T[size];
		System.Array.Copy(buffer, a, size);
		return a;
	}

	public IEnumerator<T> GetEnumerator () { for (int i = 0; i < size; ++i) yield return buffer[i]; }
	IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator(); }
}

public static class NGUITools
{
	/// <summary>Destroys at the end of the frame; a GameObject leaves its parent at once so layouts skip it.</summary>
	public static void Destroy (Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	public static void DestroyImmediate (Object obj) { if (obj != null) Object.DestroyImmediate(obj); }

	public static GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject();
		Attach(parent, go);
		return go;
	}

	public static GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		Attach(parent, go);
		return go;
	}

	static void Attach (GameObject parent, GameObject go)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static void SetActive (GameObject go, bool state) { SetActive(go, state, true); }
	public static void SetActive (GameObject go, bool state, bool compatibilityMode) { if (go != null) go.SetActive(state); }

	public static bool GetActive (GameObject go) { return go != null && go.activeInHierarchy; }
	public static bool GetActive (Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }

	public static T FindInParents<T> (GameObject go) where T : Component
	{
		return go != null ? FindInParents<T>(go.transform) : null;
	}

	public static T FindInParents<T> (Transform t) where T : Component
	{
		for (; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	/// <summary>Adds (or resizes) a BoxCollider covering the widget or the widgets below.</summary>
	public static BoxCollider AddWidgetCollider (GameObject go)
	{
		if (go == null) return null;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box == null) box = go.AddComponent<BoxCollider>();
		UpdateWidgetCollider(box, go.GetComponent<UIWidget>());
		return box;
	}

	public static void UpdateWidgetCollider (BoxCollider box, UIWidget w)
	{
		if (box == null) return;
		if (w != null)
		{
			Vector3[] c = w.localCorners;
			box.center = (c[0] + c[2]) * 0.5f;
			box.size = new Vector3(c[2].x - c[0].x, c[2].y - c[0].y, 0f);
			return;
		}
		Bounds b = NGUIMath.CalculateRelativeWidgetBounds(box.transform, box.transform);
		box.center = b.center;
		box.size = new Vector3(b.size.x, b.size.y, 0f);
	}
}

public static class NGUIMath
{
	/// <summary>0..1 offsets of a pivot from the bottom-left corner.</summary>
	public static Vector2 GetPivotOffset (UIWidget.Pivot pv)
	{
		int i = (int)pv;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}

	/// <summary>Lerp factor of a spring of the given strength over deltaTime.</summary>
	public static float SpringLerp (float strength, float deltaTime)
	{
		return 1f - (float)System.Math.Exp(-strength * deltaTime);
	}

	/// <summary>World corners of a widget or panel, or the transform's position four times.</summary>
	public static Vector3[] WorldCornersOf (Transform t)
	{
		UIWidget w = t.GetComponent<UIWidget>();
		if (w != null) return w.worldCorners;
		UIPanel p = t.GetComponent<UIPanel>();
		if (p != null) return p.worldCorners;
		Vector3 pos = t.position;
		return new Vector3[] { pos, pos, pos, pos };
	}

	public static Bounds CalculateRelativeWidgetBounds (Transform trans) { return CalculateRelativeWidgetBounds(trans, trans, false, true); }
	public static Bounds CalculateRelativeWidgetBounds (Transform trans, bool considerInactive) { return CalculateRelativeWidgetBounds(trans, trans, considerInactive, true); }
	public static Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content) { return CalculateRelativeWidgetBounds(relativeTo, content, false, true); }
	public static Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content, bool considerInactive) { return CalculateRelativeWidgetBounds(relativeTo, content, considerInactive, true); }

	/// <summary>Bounds of the widgets in content (and below it), in relativeTo's local space.</summary>
	public static Bounds CalculateRelativeWidgetBounds (Transform relativeTo, Transform content, bool considerInactive, bool considerChildren)
	{
		if (relativeTo == null || content == null) return new Bounds(Vector3.zero, Vector3.zero);
		UIWidget[] ws = considerChildren ? content.GetComponentsInChildren<UIWidget>(considerInactive) : content.GetComponents<UIWidget>();
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		for (int i = 0; i < ws.Length; ++i)
		{
			UIWidget w = ws[i];
			if (!considerInactive && !w.enabled) continue;
			Vector3[] c = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				Vector3 v = relativeTo.InverseTransformPoint(c[j]);
				if (!any) { min = max = v; any = true; continue; }
				min = new Vector3(System.Math.Min(min.x, v.x), System.Math.Min(min.y, v.y), System.Math.Min(min.z, v.z));
				max = new Vector3(System.Math.Max(max.x, v.x), System.Math.Max(max.y, v.y), System.Math.Max(max.z, v.z));
			}
		}
		if (!any) return new Bounds(Vector3.zero, Vector3.zero);
		return new Bounds((min + max) * 0.5f, max - min);
	}
}

/// <summary>Text layout with the settings a label puts in (UILabel.UpdateNGUIText): an approximate
/// font where narrow characters take half the font size and wide ones the full size.</summary>
public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	public static int fontSize = 16;
	public static int spacingX = 0;
	public static int spacingY = 0;
	public static int rectWidth = 1000000;
	public static int rectHeight = 1000000;
	public static int maxLines = 0;
	public static Alignment alignment = Alignment.Left;

	public static float GetGlyphWidth (char c)
	{
		if (c == '\n') return 0f;
		return (c < 0x1100 ? fontSize * 0.5f : fontSize) + spacingX;
	}

	static float lineHeight { get { return fontSize + spacingY; } }

	/// <summary>Length of the markup tag ([ff0000], [-], [b], [url=..], [/url] ...) starting at i, or 0.</summary>
	public static int ParseSymbol (string text, int i)
	{
		if (text[i] != '[') return 0;
		int end = text.IndexOf(']', i + 1);
		if (end < 0) return 0;
		string tag = text.Substring(i + 1, end - i - 1);
		if (tag.Length == 0) return 0;
		bool hex = tag.Length == 6 || tag.Length == 8;
		for (int k = 0; hex && k < tag.Length; ++k) hex = System.Uri.IsHexDigit(tag[k]);
		if (hex || tag == "-" || tag == "b" || tag == "i" || tag == "u" || tag == "s" || tag == "c" || tag == "sub" || tag == "sup"
			|| (tag[0] == '/' && tag.Length <= 4) || tag.StartsWith("url=")) return end - i + 1;
		return 0;
	}

	/// <summary>Breaks the text into lines no wider than rectWidth; false when it doesn't fit rectHeight / maxLines
	/// (final then holds the lines that fit, unless keepCharCount).</summary>
	public static bool WrapText (string text, out string finalText, bool keepCharCount)
	{
		if (string.IsNullOrEmpty(text)) { finalText = ""; return true; }
		StringBuilder sb = new StringBuilder();
		int lines = 1, lastSpace = -1;
		float x = 0f, xAtSpace = 0f;
		int allowedLines = Mathf.Max(1, Mathf.FloorToInt((rectHeight + spacingY) / lineHeight));
		if (maxLines > 0) allowedLines = Mathf.Min(allowedLines, maxLines);
		bool fits = true;
		for (int i = 0; i < text.Length; ++i)
		{
			int sym = ParseSymbol(text, i);
			if (sym > 0) { sb.Append(text, i, sym); i += sym - 1; continue; }
			char c = text[i];
			if (c == '\n') { if (++lines > allowedLines) { fits = false; break; } sb.Append(c); x = 0f; lastSpace = -1; continue; }
			float w = GetGlyphWidth(c);
			if (x + w > rectWidth && x > 0f)
			{
				if (++lines > allowedLines) { fits = false; break; }
				if (c == ' ') { sb.Append('\n'); x = 0f; lastSpace = -1; continue; }
				if (lastSpace >= 0 && c < 0x1100) { sb[lastSpace] = '\n'; x -= xAtSpace; }
				else { sb.Append('\n'); x = 0f; }
				lastSpace = -1;
			}
			if (c == ' ') { lastSpace = sb.Length; xAtSpace = x + w; }
			sb.Append(c);
			x += w;
		}
		finalText = fits || keepCharCount ? (fits ? sb.ToString() : text) : sb.ToString();
		return fits;
	}

	/// <summary>Width of the widest line and height of all lines.</summary>
	public static Vector2 CalculatePrintedSize (string text)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float x = 0f, maxX = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; ++i)
		{
			int sym = ParseSymbol(text, i);
			if (sym > 0) { i += sym - 1; continue; }
			if (text[i] == '\n') { ++lines; x = 0f; continue; }
			x += GetGlyphWidth(text[i]);
			if (x > maxX) maxX = x;
		}
		return new Vector2(maxX - (maxX > 0f ? spacingX : 0), lines * lineHeight - spacingY);
	}

	/// <summary>One vertex per printed character (its left edge at the middle of its line, x right and y down from
	/// the top-left corner) with the character's index, plus one past the last character. Lines wrap at rectWidth.</summary>
	public static void PrintApproximateCharacterPositions (string text, BetterList<Vector3> verts, BetterList<int> indices)
	{
		if (string.IsNullOrEmpty(text)) return;
		float x = 0f, y = 0f, half = fontSize * 0.5f;
		int i = 0;
		for (; i < text.Length; ++i)
		{
			int sym = ParseSymbol(text, i);
			if (sym > 0) { i += sym - 1; continue; }
			char c = text[i];
			if (c == '\n') { x = 0f; y += lineHeight; continue; }
			float w = GetGlyphWidth(c);
			if (x + w > rectWidth && x > 0f) { x = 0f; y += lineHeight; }
			verts.Add(new Vector3(x, -y - half));
			indices.Add(i);
			x += w;
		}
		verts.Add(new Vector3(x, -y - half));
		indices.Add(i);
	}
}
