// Replacement for NGUI (Tasharen's UI library), written from its callers in src: input (UICamera and its
// Tap/Press/Drag entries for the host, UIEventListener, EventDelegate, UIButton, UIToggle, UIToggledObjects,
// UIInput, UIProgressBar, UISlider, UIScrollBar, UIDragDropItem).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>Delivers input events to the UI: the host calls Tap / Press / Release / Drag (DragMove, DragEnd) with the GameObject hit.</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos, lastPos, delta, totalDelta;
		public GameObject current, pressed, dragged;
		public bool dragStarted;
	}

	public static List<UICamera> list = new List<UICamera>();
	public static UICamera current;
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;
	public static bool isDragging;
	public static GameObject hoveredObject;
	public static GameObject selectedObject;
	public static Vector3 lastWorldPosition;
	public static Vector2 lastTouchPosition;

	public bool useMouse = true;
	public bool useTouch = true;

	static MouseOrTouch mTouch = new MouseOrTouch();

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>The first event-handling UICamera.</summary>
	public static UICamera eventHandler
	{
		get { for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].enabled) return list[i]; return null; }
	}

	public static Camera mainCamera
	{
		get { UICamera uc = eventHandler; return uc != null ? uc.cachedCamera : Camera.main; }
	}

	public static bool IsPressed (GameObject go) { return go != null && mTouch.pressed == go; }

	void Awake () { list.Add(this); if (currentCamera == null) currentCamera = cachedCamera; }
	void OnDestroy () { list.Remove(this); }

	static bool Begin (GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		UICamera uc = eventHandler;
		if (uc != null && (!uc.useMouse && !uc.useTouch)) return false;
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled) return false;
		UIButton btn = go.GetComponent<UIButton>();
		if (btn != null && !btn.isEnabled) return false;
		current = uc;
		if (uc != null) currentCamera = uc.cachedCamera;
		currentTouch = mTouch;
		currentTouchID = -1;
		mTouch.current = go;
		hoveredObject = go;
		lastWorldPosition = go.transform.position;
		return true;
	}

	static void End () { current = null; currentTouch = null; currentTouchID = -100; }

	/// <summary>A click on go as NGUI makes it: OnPress(true), OnSelect, OnPress(false), then OnClick —
	/// the UIEventListener's delegates first, the UIButton's onClick next, then every other component's
	/// method of that name. False when go can't take input (inactive, disabled collider or button).</summary>
	public static bool Tap (GameObject go)
	{
		if (!Press(go, true)) return false;
		Release(go);
		return true;
	}

	/// <summary>The finger leaves go after Press(go, true) (the host may run frames between): OnPress(false),
	/// then OnClick while go is still active.</summary>
	public static void Release (GameObject go)
	{
		Press(go, false);
		if (go != null && go.activeInHierarchy)
		{
			currentTouch = mTouch;
			Notify(go, "OnClick", null);
		}
		End();
	}

	/// <summary>Press or release on go (OnPress, and OnSelect on a press).</summary>
	public static bool Press (GameObject go, bool pressed)
	{
		if (pressed && !Begin(go)) return false;
		currentTouch = mTouch;
		if (pressed)
		{
			mTouch.pressed = go;
			mTouch.totalDelta = Vector2.zero;
			if (selectedObject != go)
			{
				GameObject old = selectedObject;
				selectedObject = go;
				if (old != null) Notify(old, "OnSelect", false);
				Notify(go, "OnSelect", true);
			}
			Notify(go, "OnPress", true);
		}
		else
		{
			GameObject target = mTouch.pressed ?? go;
			mTouch.pressed = null;
			Notify(target, "OnPress", false);
		}
		return true;
	}

	/// <summary>A whole drag on go by delta (screen pixels): OnDragStart, OnDrag, OnDragEnd, with go pressed meanwhile.</summary>
	public static bool Drag (GameObject go, Vector2 delta)
	{
		if (!Press(go, true)) return false;
		DragMove(go, delta);
		DragEnd(go);
		return true;
	}

	/// <summary>The finger pressed on go (Press) moves by delta: OnDragStart on its first move, then OnDrag.</summary>
	public static void DragMove (GameObject go, Vector2 delta)
	{
		currentTouch = mTouch;
		mTouch.delta = delta;
		mTouch.totalDelta += delta;
		if (mTouch.dragged == null)
		{
			mTouch.dragged = go;
			isDragging = true;
			Notify(go, "OnDragStart", null);
		}
		Notify(mTouch.dragged, "OnDrag", delta);
	}

	/// <summary>The finger lifts after DragMove: OnDragEnd, then OnPress(false).</summary>
	public static void DragEnd (GameObject go)
	{
		currentTouch = mTouch;
		if (mTouch.dragged != null) Notify(mTouch.dragged, "OnDragEnd", null);
		isDragging = false;
		mTouch.dragged = null;
		Press(go, false);
		End();
	}

	static Dictionary<string, MethodInfo> mMethods = new Dictionary<string, MethodInfo>();

	/// <summary>Calls funcName on every MonoBehaviour of go, as SendMessage does: a UIToggle first (a part of
	/// the prefab, ahead of the listeners that pages add, so they read its new value), UIEventListener next,
	/// UIButton then, the rest in component order. An exception is logged (Debug.LogException).</summary>
	public static void Notify (GameObject go, string funcName, object param)
	{
		if (go == null || !go.activeInHierarchy) return;
		MonoBehaviour[] comps = go.GetComponents<MonoBehaviour>();
		for (int pass = 0; pass < 4; ++pass)
		{
			for (int i = 0; i < comps.Length; ++i)
			{
				MonoBehaviour mb = comps[i];
				if (mb == null) continue;
				int rank = mb is UIToggle ? 0 : mb is UIEventListener ? 1 : mb is UIButton ? 2 : 3;
				if (rank != pass) continue;
				MethodInfo mi = FindMethod(mb.GetType(), funcName, param == null ? 0 : 1);
				if (mi == null) continue;
				// As SendMessage in the player: what a receiver throws is logged and the next receiver runs.
				try { Invoke(mi, mb, param == null ? null : new object[] { param }); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}

	/// <summary>Invokes by reflection, rethrowing what the method threw rather than the reflection wrapper.</summary>
	public static object Invoke (MethodInfo mi, object target, object[] args)
	{
		try { return mi.Invoke(target, args); }
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
			return null;
		}
	}

	static MethodInfo FindMethod (Type type, string name, int argCount)
	{
		string key = type.FullName + "." + name + "/" + argCount;
		MethodInfo found;
		if (mMethods.TryGetValue(key, out found)) return found;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo mi in t.GetMethods(flags))
				if (mi.Name == name && mi.GetParameters().Length == argCount) { found = mi; break; }
		mMethods[key] = found;
		return found;
	}
}

/// <summary>Per-GameObject event delegates, filled by the events UICamera sends.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void FloatDelegate (GameObject go, float delta);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);
	public delegate void ObjectDelegate (GameObject go, GameObject obj);

	public object parameter;
	public VoidDelegate onSubmit, onClick, onDoubleClick, onDragStart, onDragEnd;
	public BoolDelegate onHover, onPress, onSelect;
	public FloatDelegate onScroll;
	public VectorDelegate onDrag;
	public ObjectDelegate onDrop;

	void OnSubmit () { if (onSubmit != null) onSubmit(gameObject); }
	void OnClick () { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick () { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnHover (bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnPress (bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect (bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnScroll (float delta) { if (onScroll != null) onScroll(gameObject, delta); }
	void OnDragStart () { if (onDragStart != null) onDragStart(gameObject); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnDragEnd () { if (onDragEnd != null) onDragEnd(gameObject); }
	void OnDrop (GameObject go) { if (onDrop != null) onDrop(gameObject, go); }

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>A callback: a delegate, or a method of a target named by string with its parameters.
/// Target, method name and parameters are serialized, so they survive Instantiate (a lambda doesn't).</summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback ();

	[Serializable]
	public class Parameter
	{
		public Object obj;
		public string field;
		[NonSerialized] object mValue;
		[NonSerialized] public Type expectedType = typeof(void);

		public Parameter () { }
		public Parameter (Object obj, string field) { this.obj = obj; this.field = field; }
		public Parameter (object val) { if (val is Object) obj = (Object)val; else mValue = val; }

		/// <summary>The value given, or the named field / property of obj, or obj itself.</summary>
		public object value
		{
			get
			{
				if (mValue != null) return mValue;
				if (obj == null) return null;
				if (string.IsNullOrEmpty(this.field)) return obj;
				const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				FieldInfo fi = obj.GetType().GetField(this.field, f);
				if (fi != null) return fi.GetValue(obj);
				PropertyInfo pi = obj.GetType().GetProperty(this.field, f);
				return pi != null ? pi.GetValue(obj, null) : null;
			}
			set { mValue = value; }
		}

		public Type type { get { object v = value; return v != null ? v.GetType() : typeof(void); } }
	}

	public bool oneShot = false;

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;
	[NonSerialized] Callback mCachedCallback;
	[NonSerialized] MethodInfo mMethod;

	public EventDelegate () { }
	public EventDelegate (Callback call) { Set(call); }
	public EventDelegate (MonoBehaviour target, string methodName) { Set(target, methodName); }

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }

	/// <summary>One slot per parameter of the named method, to be filled before Execute.</summary>
	public Parameter[] parameters
	{
		get
		{
			if (mParameters == null)
			{
				MethodInfo mi = Method;
				int n = mi != null ? mi.GetParameters().Length : 0;
				mParameters = new Parameter[n];
				for (int i = 0; i < n; ++i) mParameters[i] = new Parameter { expectedType = mi.GetParameters()[i].ParameterType };
			}
			return mParameters;
		}
	}

	public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }

	MethodInfo Method
	{
		get
		{
			if (mMethod == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
			{
				const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
				for (Type t = mTarget.GetType(); t != null && mMethod == null; t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(f))
						if (mi.Name == mMethodName) { mMethod = mi; break; }
			}
			return mMethod;
		}
	}

	public void Set (Callback call)
	{
		Clear();
		mCachedCallback = call;
		if (call != null) { mTarget = call.Target as MonoBehaviour; mMethodName = call.Method.Name; }
	}

	public void Set (MonoBehaviour target, string methodName)
	{
		Clear();
		mTarget = target;
		mMethodName = methodName;
	}

	public void Clear () { mTarget = null; mMethodName = null; mParameters = null; mCachedCallback = null; mMethod = null; }

	/// <summary>Runs the callback; false when there is nothing to run.</summary>
	public bool Execute ()
	{
		if (mCachedCallback != null) { mCachedCallback(); return true; }
		MethodInfo mi = Method;
		if (mi == null || mTarget == null) return false;
		ParameterInfo[] pis = mi.GetParameters();
		object[] args = null;
		if (pis.Length > 0)
		{
			Parameter[] ps = parameters;
			args = new object[pis.Length];
			for (int i = 0; i < pis.Length; ++i)
			{
				object v = i < ps.Length && ps[i] != null ? ps[i].value : null;
				Type pt = pis[i].ParameterType;
				if (v != null && !pt.IsInstanceOfType(v) && v is IConvertible && typeof(IConvertible).IsAssignableFrom(pt)) v = Convert.ChangeType(v, pt);
				if (v == null && pt.IsValueType) v = Activator.CreateInstance(pt);
				args[i] = v;
			}
		}
		UICamera.Invoke(mi, mTarget, args);
		return true;
	}

	public override bool Equals (object obj)
	{
		if (obj == null) return !isValid;
		Callback cb = obj as Callback;
		if (cb != null) return mCachedCallback != null && mCachedCallback.Equals(cb);
		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (mCachedCallback != null || del.mCachedCallback != null) return Equals(mCachedCallback, del.mCachedCallback);
		return mTarget == del.mTarget && mMethodName == del.mMethodName;
	}

	public override int GetHashCode () { return 0; }

	/// <summary>Runs every delegate of the list in order; one-shot ones are removed after running.</summary>
	public static void Execute (List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			++i;
		}
	}

	public static bool IsValid (List<EventDelegate> list)
	{
		if (list != null) for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].isValid) return true;
		return false;
	}

	public static EventDelegate Set (List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	public static void Set (List<EventDelegate> list, EventDelegate del)
	{
		if (list == null) return;
		list.Clear();
		list.Add(del);
	}

	public static EventDelegate Add (List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add (List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].Equals(callback)) return list[i];
		EventDelegate del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}

	public static void Add (List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev != null && ev.oneShot); }

	public static void Add (List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null) return;
		for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].Equals(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}

	public static bool Remove (List<EventDelegate> list, Callback callback)
	{
		if (list != null) for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].Equals(callback)) { list.RemoveAt(i); return true; }
		return false;
	}

	public static bool Remove (List<EventDelegate> list, EventDelegate ev)
	{
		if (list != null) for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].Equals(ev)) { list.RemoveAt(i); return true; }
		return false;
	}
}

public class UIWidgetContainer : MonoBehaviour { }

/// <summary>Tints the target widget by state (normal, hover, pressed, disabled).</summary>
public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;
	public float duration = 0.2f;

	protected Color mDefaultColor = Color.white;
	protected State mState = State.Normal;
	bool mInitDone;

	public Color defaultColor
	{
		get { Init(); return mDefaultColor; }
		set { Init(); mDefaultColor = value; if (mState == State.Normal) ApplyColor(); }
	}

	public State state { get { return mState; } set { SetState(value, true); } }

	public virtual bool isEnabled { get { return enabled; } set { enabled = value; } }

	protected void Init ()
	{
		if (mInitDone) return;
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w != null) mDefaultColor = w.color;
	}

	protected virtual void Awake () { Init(); }

	public virtual void SetState (State state, bool instant)
	{
		Init();
		mState = state;
		ApplyColor();
	}

	void ApplyColor ()
	{
		if (tweenTarget == null) return;
		UIWidget w = tweenTarget.GetComponent<UIWidget>();
		if (w == null) return;
		w.color = mState == State.Hover ? hover : mState == State.Pressed ? pressed : mState == State.Disabled ? disabledColor : mDefaultColor;
	}

	protected virtual void OnPress (bool isPressed) { if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false); }
}

/// <summary>A button: runs its onClick list when clicked while enabled; swaps sprites by state.</summary>
public class UIButton : UIButtonColor
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string hoverSprite, pressedSprite, disabledSprite;
	[SerializeField] string mNormalSprite;

	/// <summary>Disabling turns off the collider (no more input) or, without one, the component.</summary>
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value; else enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	public string normalSprite
	{
		get { if (mNormalSprite == null) { UISprite sp = Sprite; if (sp != null) mNormalSprite = sp.spriteName; } return mNormalSprite; }
		set { mNormalSprite = value; if (mState == State.Normal) { UISprite sp = Sprite; if (sp != null) sp.spriteName = value; } }
	}

	UISprite Sprite { get { Init(); return tweenTarget != null ? tweenTarget.GetComponent<UISprite>() : GetComponent<UISprite>(); } }

	public override void SetState (State state, bool instant)
	{
		string normal = normalSprite;
		base.SetState(state, instant);
		UISprite sp = Sprite;
		if (sp == null) return;
		string name = state == State.Hover ? hoverSprite : state == State.Pressed ? pressedSprite : state == State.Disabled ? disabledSprite : normal;
		sp.spriteName = string.IsNullOrEmpty(name) ? normal : name;
	}

	protected virtual void OnClick ()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); } finally { current = null; }
	}
}

/// <summary>A check box or, with a group, a radio button.</summary>
public partial class UIToggle : UIWidgetContainer
{
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;

	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;

	/// <summary>Before Start this only sets startsActive; in a group a toggle can't be turned off unless optionCanBeNone.</summary>
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	void OnEnable () { list.Add(this); }
	void OnDisable () { list.Remove(this); }

	void Start ()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	protected virtual void OnClick () { if (enabled) value = !value; }

	/// <summary>Sets the state; on a change turns off the group's other toggles and runs onChange.</summary>
	public void Set (bool state)
	{
		if (!mStarted) { startsActive = state; mIsActive = !state; mStarted = true; }
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			UIToggle[] all = list.ToArray();
			for (int i = 0; i < all.Length; ++i)
				if (all[i] != this && all[i] != null && all[i].group == group) all[i].Set(false);
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); } finally { current = prev; }
	}

	public static UIToggle GetActiveToggle (int group)
	{
		for (int i = 0; i < list.Count; ++i) if (list[i] != null && list[i].group == group && list[i].mIsActive) return list[i];
		return null;
	}
}

/// <summary>Shows the "activate" objects (and hides the "deactivate" ones) while the toggle on this object is on.</summary>
public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake ()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	public void Toggle ()
	{
		UIToggle t = UIToggle.current ?? GetComponent<UIToggle>();
		if (t == null || !enabled) return;
		bool val = t.value;
		for (int i = 0; i < activate.Count; ++i) NGUITools.SetActive(activate[i], val);
		for (int i = 0; i < deactivate.Count; ++i) NGUITools.SetActive(deactivate[i], !val);
	}
}

/// <summary>A text field; the host types with value / Submit and selects with isSelected (or a tap).</summary>
public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public int characterLimit = 0;
	public Color activeTextColor = Color.white;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mValue = "";
	[SerializeField] string mDefaultText = "";

	public string defaultText { get { return mDefaultText; } set { mDefaultText = value ?? ""; UpdateLabel(); } }

	public string value
	{
		get { return mValue; }
		set
		{
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (v == mValue) { UpdateLabel(); return; }
			mValue = v;
			UpdateLabel();
			Fire(onChange);
		}
	}

	public bool isSelected
	{
		get { return selection == this; }
		set { if (value) selection = this; else if (selection == this) selection = null; }
	}

	void Awake ()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
	}

	void OnSelect (bool isSelected) { this.isSelected = isSelected; }

	/// <summary>Runs onSubmit with this input as UIInput.current.</summary>
	public void Submit () { Fire(onSubmit); }

	void Fire (List<EventDelegate> list)
	{
		UIInput prev = current;
		current = this;
		try { EventDelegate.Execute(list); } finally { current = prev; }
	}

	void UpdateLabel () { if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue; }
}

/// <summary>A 0..1 value shown by a foreground widget (fillAmount of a sprite), optionally in steps.</summary>
public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public Transform thumb;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp01(value);
			float after = this.value;
			if (before == after) return;
			ForceUpdate();
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); } finally { current = prev; }
		}
	}

	public virtual void ForceUpdate ()
	{
		UIBasicSprite sp = foregroundWidget as UIBasicSprite;
		if (sp != null) sp.fillAmount = value;
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider
{
	public float barSize = 1f;
}

/// <summary>An item that can be dragged and dropped: OnDragStart starts it (subject to restriction),
/// OnDrag moves it, OnDragEnd drops it on the hovered object.</summary>
public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }

	public Restriction restriction = Restriction.None;
	public float pressAndHoldDelay = 1f;

	protected Transform mParent;
	protected bool mPressed;
	protected bool mDragging;
	protected float mPressTime;

	protected virtual void OnPress (bool isPressed)
	{
		mPressed = isPressed;
		if (isPressed) mPressTime = Time.time;
	}

	protected virtual void OnDragStart ()
	{
		if (!enabled || mDragging) return;
		Vector2 d = UICamera.currentTouch != null ? UICamera.currentTouch.totalDelta : Vector2.zero;
		if (restriction == Restriction.Horizontal && Mathf.Abs(d.x) < Mathf.Abs(d.y)) return;
		if (restriction == Restriction.Vertical && Mathf.Abs(d.x) > Mathf.Abs(d.y)) return;
		if (restriction == Restriction.PressAndHold && Time.time - mPressTime < pressAndHoldDelay) return;
		mDragging = true;
		OnDragDropStart();
	}

	protected virtual void OnDrag (Vector2 delta) { if (mDragging && enabled) OnDragDropMove(delta); }

	protected virtual void OnDragEnd () { if (mDragging) OnDragDropRelease(UICamera.hoveredObject); }

	/// <summary>Drag begins: the collider is turned off so the drop surface can be hit.</summary>
	protected virtual void OnDragDropStart ()
	{
		mDragging = true;
		mParent = transform.parent;
		Collider col = GetComponent<Collider>();
		if (col != null) col.enabled = false;
		UICamera.isDragging = true;
	}

	protected virtual void OnDragDropMove (Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.x, delta.y, 0f);
	}

	/// <summary>Drop: back under the original parent, collider on, the parent grid / table laid out again.</summary>
	protected virtual void OnDragDropRelease (GameObject surface)
	{
		mDragging = false;
		Collider col = GetComponent<Collider>();
		if (col != null) col.enabled = true;
		if (mParent != null && transform.parent != mParent) transform.parent = mParent;
		Transform p = transform.parent;
		if (p != null)
		{
			UIGrid grid = p.GetComponent<UIGrid>();
			if (grid != null) grid.repositionNow = true;
			UITable table = p.GetComponent<UITable>();
			if (table != null) table.repositionNow = true;
		}
		UICamera.isDragging = false;
	}
}
