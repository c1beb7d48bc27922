// Replacement for FingerGestures 2.x (William Ravaine), written from its callers in src: the static
// global events OnFingerDown, OnFingerDragMove, OnDragMove, OnTwoFingerDragMove and OnPinchMove
// (CameraDrag, Tween_Circle), FingerGestures.Defaults.Drag.enabled (CameraDrag) and the
// DragGestureRecognizer type (a field of AllianceSceneMgr).
//
// Gestures come from the host's input; nothing here reads the screen. The host reports them with
// these entries (positions in screen pixels, deltas in pixels since the last report):
//   FingerGestures.RaiseFingerDown(finger, pos)        a finger touches down (raise before its drag)
//   FingerGestures.RaiseDrag(finger, pos, delta)       one finger moves: OnFingerDragMove, and also
//                                                      OnDragMove while Defaults.Drag is enabled
//   FingerGestures.RaiseTwoFingerDrag(pos, delta)      two fingers pan together: OnTwoFingerDragMove
//   FingerGestures.RaisePinch(pos1, pos2, delta)       two fingers pinch (delta > 0 = apart): OnPinchMove
using UnityEngine;

public class FingerGestures : MonoBehaviour
{
    public delegate void FingerDownEventHandler(int fingerIndex, Vector2 fingerPos);
    public delegate void FingerDragMoveEventHandler(int fingerIndex, Vector2 fingerPos, Vector2 delta);
    public delegate void DragMoveEventHandler(Vector2 fingerPos, Vector2 delta);
    public delegate void PinchMoveEventHandler(Vector2 fingerPos1, Vector2 fingerPos2, float delta);

    public static event FingerDownEventHandler OnFingerDown;
    public static event FingerDragMoveEventHandler OnFingerDragMove;
    public static event DragMoveEventHandler OnDragMove;
    public static event DragMoveEventHandler OnTwoFingerDragMove;
    public static event PinchMoveEventHandler OnPinchMove;

    /// <summary>The default gesture recognizers (FingerGestures' "Defaults" object).</summary>
    public class DefaultComponents
    {
        public DragGestureRecognizer Drag;
    }

    static DefaultComponents defaults;

    /// <summary>Made on first use: a "FingerGestures" GameObject (kept across scene loads) holding the default recognizers.</summary>
    public static DefaultComponents Defaults
    {
        get
        {
            if (defaults == null || defaults.Drag == null)
            {
                GameObject go = new GameObject("FingerGestures");
                DontDestroyOnLoad(go);
                go.AddComponent<FingerGestures>();
                defaults = new DefaultComponents { Drag = go.AddComponent<DragGestureRecognizer>() };
            }
            return defaults;
        }
    }

    public static void RaiseFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        if (OnFingerDown != null) OnFingerDown(fingerIndex, fingerPos);
    }

    public static void RaiseDrag(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (OnFingerDragMove != null) OnFingerDragMove(fingerIndex, fingerPos, delta);
        if (OnDragMove != null && Defaults.Drag.enabled) OnDragMove(fingerPos, delta);
    }

    public static void RaiseTwoFingerDrag(Vector2 fingerPos, Vector2 delta)
    {
        if (OnTwoFingerDragMove != null) OnTwoFingerDragMove(fingerPos, delta);
    }

    public static void RaisePinch(Vector2 fingerPos1, Vector2 fingerPos2, float delta)
    {
        if (OnPinchMove != null) OnPinchMove(fingerPos1, fingerPos2, delta);
    }
}

/// <summary>Base of the gesture recognizers; a disabled recognizer reports nothing.</summary>
public abstract class GestureRecognizer : MonoBehaviour { }

/// <summary>The one-finger drag recognizer: gates OnDragMove through its enabled flag.</summary>
public class DragGestureRecognizer : GestureRecognizer { }
