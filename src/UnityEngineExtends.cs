using System;
using System.Text;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The project's helpers: time and number text, map jumps, memory release, name checks, and
    /// extension methods on GameObject, Transform, Color and a few NGUI widgets. Kept in namespace
    /// UnityEngine because callers write both UnityEngineExtends and UnityEngine.UnityEngineExtends.
    /// </summary>
    public static class UnityEngineExtends
    {
        #region time and number text

        /// <summary>Seconds as "HH:MM:SS", or "nD HH:MM:SS" from one day on; negative counts as 0.</summary>
        public static string Convert_time(this int seconds)
        {
            return DateTimeUtil.FormatSeconds(seconds);
        }

        /// <summary>Writes Convert_time(seconds) into label (when there is one) and returns it.</summary>
        public static string Convert_time(this int seconds, UILabel label)
        {
            string text = Convert_time(seconds);
            if (label != null) label.text = text;
            return text;
        }

        /// <summary>As Convert_time(seconds, label), and paints the label in color.</summary>
        public static string Convert_time_color(this int seconds, UILabel label, Color color)
        {
            string text = Convert_time(seconds, label);
            if (label != null) label.color = color;
            return text;
        }

        /// <summary>
        /// Badge text: the number itself up to max; above it the overflow text, or max itself when no
        /// overflow text is given (Format_Num(120) is "99", Format_Num(120, 99, "...") is "...").
        /// </summary>
        public static string Format_Num(this int num, int max = 99, string overflow = null)
        {
            if (num <= max) return num.ToString();
            return string.IsNullOrEmpty(overflow) ? max.ToString() : overflow;
        }

        /// <summary>The first length characters followed by tail when str is longer than length.</summary>
        public static string getStr(this string str, int length, string tail)
        {
            if (string.IsNullOrEmpty(str) || length < 0 || str.Length <= length) return str;
            return str.Substring(0, length) + tail;
        }

        /// <summary>Seconds since 1970 UTC: the server clock when server is true, else the device clock.</summary>
        public static long GetTimeStamp(bool server)
        {
            if (server) return DateTimeUtil.NowtoUTP();
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        }

        /// <summary>Straight-line distance between two map tiles, in whole tiles (truncated).</summary>
        public static int Two_Point_Target(int x1, int y1, int x2, int y2)
        {
            double dx = x1 - x2;
            double dy = y1 - y2;
            return (int)Math.Sqrt(dx * dx + dy * dy);
        }

        #endregion

        #region name checks

        /// <summary>A name: not blank, no leading/trailing space, UTF-8 length in [min, max] bytes.</summary>
        public static bool Check_StrName(int min, int max, string str)
        {
            if (string.IsNullOrEmpty(str) || str.Trim().Length == 0 || str.Trim() != str) return false;
            int bytes = Encoding.UTF8.GetByteCount(str);
            return bytes >= min && bytes <= max;
        }

        /// <summary>A tag: only letters and digits, length in [min, max] characters.</summary>
        public static bool Check_Str(int min, int max, string str)
        {
            if (string.IsNullOrEmpty(str) || str.Length < min || str.Length > max) return false;
            foreach (char c in str)
            {
                if (!char.IsLetterOrDigit(c)) return false;
            }
            return true;
        }

        #endregion

        #region scene and memory

        /// <summary>
        /// Shows kingdom kid at tile (x, y): from another scene it switches to the kingdom there, in
        /// the kingdom it moves the view and asks for that area; once the area is drawn the tile's
        /// panel opens (KindomSceneMgr.m_GoToTar_Vec). clearUI first closes the open pages.
        /// </summary>
        public static void Click_Btn_GotoTar(this uint kid, int x, int y, bool clearUI = true)
        {
            if (clearUI && UIMgr.Instance != null) UIMgr.Instance.ClearUIPanel();
            if (SceneMgr.Instance == null) return;
            if (KindomSceneMgr.Instance != null) KindomSceneMgr.Instance.m_GoToTar_Vec = new Vctor2(x, y);
            if (SceneMgr.Instance.Cur_Scene != Scene_Type.Scene_KingDom)
                SceneMgr.Instance.Change_Scene(Scene_Type.Scene_KingDom, new Vctor2(x, y));
            else if (KindomSceneMgr.Instance != null)
                KindomSceneMgr.Instance.GotoTargetPosition(kid, x, y, true);
        }

        public static void ResourcesUnloadUnusedAssets()
        {
            Resources.UnloadUnusedAssets();
        }

        /// <summary>Unloads unused assets and collects managed garbage.</summary>
        public static void ReleaseMemory()
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        #endregion

        #region GameObject and Transform

        public static void SetSafeActive(this GameObject go, bool active)
        {
            if (go != null && go.activeSelf != active) go.SetActive(active);
        }

        public static void SetSafeActive(this Transform tr, bool active)
        {
            if (tr != null) tr.gameObject.SetSafeActive(active);
        }

        /// <summary>Parks go under parent (keeping its world placement) and sets it active or not.</summary>
        public static void SetSafeActive_Parent(this GameObject go, bool active, Transform parent)
        {
            if (go == null) return;
            if (parent != null) go.transform.parent = parent;
            go.SetSafeActive(active);
        }

        /// <summary>Puts child under root at local zero, scale one, no rotation, shown or not.</summary>
        public static void SetGridChild(this GameObject child, Transform root, bool visible = true)
        {
            if (child == null) return;
            child.transform.parent = root;
            child.transform.localPosition = Vector3.zero;
            child.transform.localScale = Vector3.one;
            child.transform.localRotation = Quaternion.identity;
            child.SetActive(visible);
        }

        /// <summary>As SetGridChild(root, visible), at a uniform scale.</summary>
        public static void SetGridChild(this GameObject child, Transform root, float scale, bool visible = true)
        {
            if (child == null) return;
            child.SetGridChild(root, visible);
            child.transform.localScale = new Vector3(scale, scale, scale);
        }

        /// <summary>As SetGridChild(root, scale, visible), at a local position and rotation.</summary>
        public static void SetGridChild(this GameObject child, Transform root, float scale, Vector3 localPos, Quaternion localRot, bool visible = true)
        {
            if (child == null) return;
            child.SetGridChild(root, scale, visible);
            child.transform.localPosition = localPos;
            child.transform.localRotation = localRot;
        }

        /// <summary>Instantiates prefab under parent as SetGridChild places it; null without a prefab.</summary>
        public static GameObject AddChild(this GameObject parent, GameObject prefab)
        {
            if (prefab == null) return null;
            GameObject go = Object.Instantiate(prefab) as GameObject;
            if (go == null) return null;
            go.name = prefab.name;
            if (parent != null) go.layer = parent.layer;
            go.SetGridChild(parent != null ? parent.transform : null, true);
            return go;
        }

        /// <summary>The first T on go or below it, inactive children included.</summary>
        public static T GetComponentInChildrenFast<T>(this GameObject go) where T : Component
        {
            if (go == null) return null;
            T[] found = go.GetComponentsInChildren<T>(true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>Sets the layer of go and of everything below it.</summary>
        public static void SetLayer(this GameObject go, int layer)
        {
            if (go == null) return;
            go.layer = layer;
            foreach (Transform child in go.transform) child.gameObject.SetLayer(layer);
        }

        public static void SetGameObjectLayer(this GameObject go, int layer)
        {
            go.SetLayer(layer);
        }

        /// <summary>Destroys every child (end of frame) and detaches them now, so counts and grids see none.</summary>
        public static void RemoveAllChild(this Transform tr)
        {
            if (tr == null) return;
            List<Transform> children = Children(tr);
            foreach (Transform child in children)
            {
                child.parent = null;
                Object.Destroy(child.gameObject);
            }
        }

        public static void RemoveAllChildImmediate(this Transform tr)
        {
            if (tr == null) return;
            foreach (Transform child in Children(tr)) Object.DestroyImmediate(child.gameObject);
        }

        /// <summary>RemoveAllChild, then repositions the UIGrid on tr if it has one.</summary>
        public static void RemoveAllGridChild(this Transform tr)
        {
            if (tr == null) return;
            tr.RemoveAllChild();
            UIGrid grid = tr.GetComponent<UIGrid>();
            if (grid != null) grid.Reposition();
        }

        /// <summary>Sets the render queue of every material under tr (for effects drawn over NGUI panels).</summary>
        public static void SetMaterialRenderQueue(this Transform tr, int renderQueue)
        {
            if (tr == null) return;
            foreach (Renderer r in tr.GetComponentsInChildren<Renderer>(true))
            {
                foreach (Material m in r.materials)
                {
                    if (m != null) m.renderQueue = renderQueue;
                }
            }
        }

        /// <summary>Sets the sorting order of every renderer under tr.</summary>
        public static void SetMaterialRenderQueue_Sort(this Transform tr, int order)
        {
            if (tr == null) return;
            foreach (Renderer r in tr.GetComponentsInChildren<Renderer>(true)) r.sortingOrder = order;
        }

        static List<Transform> Children(Transform tr)
        {
            List<Transform> list = new List<Transform>();
            for (int i = 0; i < tr.childCount; i++) list.Add(tr.GetChild(i));
            return list;
        }

        #endregion

        #region Color and NGUI

        public static Color SetAlpha(this Color color, float alpha)
        {
            color.a = alpha;
            return color;
        }

        public static void SetSafeEnable(this TweenPosition tween, bool enable)
        {
            if (tween != null) tween.enabled = enable;
        }

        /// <summary>Destroys the grid's children and repositions it.</summary>
        public static void RemoveChildAll(this UIGrid grid)
        {
            if (grid != null) grid.transform.RemoveAllGridChild();
        }

        #endregion
    }
}
