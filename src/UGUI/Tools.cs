/*
 * Static helpers for Unity UI: they build a camera-mode canvas root, a camera that draws only the
 * UI layer, and an EventSystem; switch objects on and off; search up the parent chain for
 * components; clamp one RectTransform inside another; destroy objects in play or edit mode; fetch
 * or add Outline and Shadow effects; and convert between anchors, offsets, pixel positions and
 * world positions. All the world-position helpers go through GetPivotToInterOffset_Simple, which
 * turns a fraction of a rect into a local point measured from its pivot. Neither creator attaches
 * the camera to the canvas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UGUI
{
    /// <summary>
    /// Various UGUI-related tools.
    /// </summary>

    public static class Tools
    {
        /// <summary>
        /// Layer name shared by the canvas root and the camera, so the camera's culling mask
        /// matches the objects the canvas creator makes.
        /// </summary>
        const string UI_LAYER_ANAME = "UI";

        /// <summary>
        /// Reusable buffer for GetEffectShadow, so each call avoids allocating a new list; it is
        /// static, so every call shares it.
        /// </summary>
        static List<Shadow> sTempGetShadowList = new List<Shadow>();

        /// <summary>
        /// Builds an object named "UIRoot" on the UI layer with a pixel-perfect Canvas in
        /// ScreenSpaceCamera mode, a CanvasScaler left at its defaults, and a GraphicRaycaster so
        /// its graphics can receive pointer events through an EventSystem.
        /// </summary>
        public static GameObject CreateNewCanvas_Camera()
        {
            GameObject root = new GameObject("UIRoot");

            // 类似NGUI设置 暂时
            root.layer = LayerMask.NameToLayer(UI_LAYER_ANAME);
            Canvas rootCanvas = root.AddComponent<Canvas>();
            rootCanvas.renderMode = RenderMode.ScreenSpaceCamera;
            rootCanvas.pixelPerfect = true;

            root.AddComponent<CanvasScaler>();
            root.AddComponent<GraphicRaycaster>();
            
            return root;
        }

        /// <summary>
        /// Builds an orthographic camera on the UI layer that renders only that layer and draws
        /// over cameras that render before it.
        /// </summary>
        public static GameObject CreateNewCamera_Camera()
        {
            GameObject camGo = new GameObject("UICamera");
            
            // 类似NGUI设置 暂时
            camGo.layer = LayerMask.NameToLayer(UI_LAYER_ANAME);
            Camera cam = camGo.AddComponent<Camera>();
            // Only depth is cleared, so whatever lower-depth cameras drew stays visible under the
            // UI; depth 100 places this camera after cameras with smaller depth values.
            cam.clearFlags = CameraClearFlags.Depth;
            cam.depth = 100;
            cam.orthographic = true;
            // An orthographic size of 10 makes half the view height 10 world units.
            cam.orthographicSize = 10;
            // culling
            int layerBit = 1 << camGo.layer;
            // The mask holds a single bit for the camera's own layer; for example, layer index 5
            // gives 1 << 5 = 32.
            cam.cullingMask = layerBit;

            return camGo;
        }

        /// <summary>
        /// Returns the new object only when it had to create one. If an EventSystem already exists
        /// it returns null, so null here does not mean failure.
        /// </summary>
        public static GameObject CreateEventSystem()
        {
            // FindObjectOfType looks only at active objects, so an inactive EventSystem in the
            // scene is not found and a second one is created.
            var es = UnityEngine.Object.FindObjectOfType<EventSystem>();
            if (es == null)
            {
                var eventSystem = new GameObject("EventSystem");
                es = eventSystem.AddComponent<EventSystem>();
                eventSystem.AddComponent<StandaloneInputModule>();
                eventSystem.AddComponent<TouchInputModule>();
                return eventSystem;
            }
            return null;
        }
        
        #region Objects

        /// <summary>
        /// Determine if the specified MonoBehaviour is currently active.
        /// </summary>

        [System.Diagnostics.DebuggerHidden]
        [System.Diagnostics.DebuggerStepThrough]
        static public bool GetActive(Behaviour mb) { return mb && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>
        /// Unity's bool conversion treats destroyed objects as false, so a destroyed or null object
        /// counts as inactive, as does one under an inactive parent.
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        [System.Diagnostics.DebuggerStepThrough]
        static public bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

        /// <summary>
        /// Activate or deactivate the specified game object.
        /// </summary>

        [System.Diagnostics.DebuggerHidden]
        [System.Diagnostics.DebuggerStepThrough]
        static public void SetActiveSelf(GameObject go, bool state)
        {
            // Sets only the object's own flag; the object stays inactive in the hierarchy while
            // any parent is inactive.
            go.SetActive(state);
        }

        /// <summary>
        /// Recursively sets the active state of all child widgets, optionally only specifying those with a certain component.
        /// Note that we don't want to modify the activeInHierarchy status, but to activate as many objects as needed.
        /// </summary>

        static void Activate(Transform t)
        {
            // Uses compatibility mode off, so only t itself is switched on.
            Activate(t, false);
        }

        /// <summary>
        /// Switches t on. In compatibility mode it also looks at the direct children: if none is
        /// active, it activates every child with the same rule, level by level. For example, with
        /// children A inactive and B active, only t changes; with both inactive, A and B are
        /// activated and then their own children are checked.
        /// </summary>
        static void Activate(Transform t, bool compatibilityMode)
        {
            SetActiveSelf(t.gameObject, true);

            // Prior to Unity 3.5.4 (?), there is a bug where "activeInHierarchy" is not set properly.
            // The problem is that 'Activate' is most commonly called on a prefab, which means that it's
            // never really supposed to be active, so its children are never set to be 'activeInHierarchy'.
            // In Unity 3.5.4 this implementation is no longer needed as the problem was resolved, however
            // the problem is still present in at least Unity 5.
            if (compatibilityMode)
            {
                // If there is an active child, we're done
                for (int i = 0, imax = t.childCount; i < imax; ++i)
                {
                    Transform child = t.GetChild(i);
                    // A single active child leaves every child as it is.
                    if (child.gameObject.activeSelf) return;
                }

                // No child is active: we need to manually activate them all
                for (int i = 0, imax = t.childCount; i < imax; ++i)
                {
                    Transform child = t.GetChild(i);
                    Activate(child, true);
                }
            }
        }

        /// <summary>
        /// Turns off only the object itself; its children keep their own flags and become inactive
        /// in the hierarchy through it.
        /// </summary>
        static void Deactivate(Transform t)
        {
            SetActiveSelf(t.gameObject, false);
        }

        /// <summary>
        /// Defaults to compatibility mode on, so activating also wakes the children when none of
        /// them is active.
        /// </summary>
        static public void SetActive(GameObject go, bool state)
        {
            SetActive(go, state, true);
        }

        static public void SetActive(GameObject go, bool state, bool compatibilityMode)
        {
            // A null or destroyed object is ignored.
            if (go)
            {
                if (state)
                {
                    Activate(go.transform, compatibilityMode);
                }
                else
                {
                    Deactivate(go.transform);
                }
            }
        }


        /// <summary>
        /// Find the specified component on the game object or one of its parents.
        /// </summary>

        static public T FindInParents<T>(GameObject go) where T : Component
        {
            // Checks the object itself first, then each parent in turn, and returns null if
            // nothing up to the root has a T.
            if (go == null) return null;
            T comp = go.GetComponent<T>();

            if (comp == null)
            {
                Transform t = go.transform.parent;

                // Stops at the first match or once the root's parent (null) is reached.
                while (t != null && comp == null)
                {
                    comp = t.gameObject.GetComponent<T>();
                    t = t.parent;
                }
            }
            return comp;
        }

        /// <summary>
        /// Find the specified component on the transform or one of its parents.
        /// </summary>

        static public T FindInParents<T>(Transform trans) where T : Component
        {
            if (trans == null) return null;
            // GetComponentInParent includes trans itself in the search.
            return trans.GetComponentInParent<T>();
        }

        /// <summary>
        /// Clamps target's local position so its rect lies within other's rect, treating both rects
        /// as if they shared target's parent space, and returns true only if a move was needed. For
        /// example, with other spanning (-100,-50) to (100,50) and target spanning (-20,-10) to
        /// (20,10), x may range over -80..80 and y over -40..40, so position (90,0) becomes (80,0),
        /// dpos is (-10,0), its square magnitude is 100, and the method returns true.
        /// </summary>
        public static bool ConstrainTargetToOther(RectTransform target, RectTransform other, bool immediate)
        {
            if (target == null || other == null)
            {
                return false;
            }
            Vector3 pos = target.localPosition;
            Vector2 RTmin = other.rect.min - target.rect.min;
            Vector2 RTmax = other.rect.max - target.rect.max;
            pos.x = Mathf.Clamp(target.localPosition.x, RTmin.x, RTmax.x);
            pos.y = Mathf.Clamp(target.localPosition.y, RTmin.y, RTmax.y);

            Vector2 dpos = new Vector2(pos.x - target.localPosition.x, pos.y - target.localPosition.y);
            float sqrm = dpos.sqrMagnitude;
            if (sqrm > 0f)
            {
                // In immediate mode it snaps to the clamped position and disables any
                // SpringPosition on the target.
                if (immediate)
                {
                    target.localPosition = pos;
                    SpringPosition sp = target.GetComponent<SpringPosition>();
                    if (sp != null)
                    {
                        sp.enabled = false;
                    }
                }
                else
                {
                    // Otherwise the move is handed to SpringPosition.Begin with strength 13, set
                    // to ignore time scale and to work in local space.
                    SpringPosition sp = SpringPosition.Begin(target.gameObject, pos, 13f);
                    sp.ignoreTimeScale = true;
                    sp.worldSpace = false;
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// A Transform is swapped for its GameObject, so passing a transform destroys the whole
        /// object.
        /// </summary>
        static public void Destroy(UnityEngine.Object obj)
        {
            if (obj != null)
            {
                if (obj is Transform) obj = (obj as Transform).gameObject;
                // Object.Destroy may not be called outside play mode, so edit mode uses
                // DestroyImmediate.
                if (Application.isPlaying)
                {
                    if (obj is GameObject)
                    {
                        GameObject go = obj as GameObject;
                        // Destroy is deferred to the end of the frame; detaching first, with world
                        // position kept, takes the object out of its parent's child list at once.
                        go.transform.SetParent(null, true);
                    }
                    UnityEngine.Object.Destroy(obj);
                }
                else
                {
                    UnityEngine.Object.DestroyImmediate(obj);
                }
            }
        }
        #endregion

        #region DestroyImmediate

        /// <summary>
        /// Convenience function that destroys the specified object.
        /// Can't use call this function just Destroy() because in Unity 3.0.6 it seems to be an override event.
        /// </summary>

        static public void DestroyImmediate(UnityEngine.Object obj)
        {
            // Branches on isEditor, not isPlaying: inside the editor it destroys at once even in
            // play mode, while a built player falls back to deferred Destroy.
            if (obj != null)
            {
                if (Application.isEditor)
                {
                    UnityEngine.Object.DestroyImmediate(obj);
                }
                else
                {
                    UnityEngine.Object.Destroy(obj);
                }
            }
        }
        #endregion

        #region Screen

        public static Vector2 GetScreenSize()
        {
            // Current screen or window size in pixels.
            return new Vector2(Screen.width, Screen.height);
        }
        #endregion

        #region Coordinate Conversions/Restraining/Misc
        public static void SetDirty(UnityEngine.Object obj)
        {
        }

        /// <summary>
        /// Returns "&lt;null&gt;" for a null object, the type name alone when method is null or
        /// empty, and otherwise type plus "/" plus method; for example, type Foo with method Bar
        /// gives "Foo/Bar". Text up to the last '/' is stripped only when that '/' is past index 0.
        /// </summary>
        public static string GetFuncName(object obj, string method)
        {
            if (obj == null) return "<null>";
            string type = obj.GetType().ToString();
            int period = type.LastIndexOf('/');
            if (period > 0) type = type.Substring(period + 1);
            return string.IsNullOrEmpty(method) ? type : type + "/" + method;
        }

        /// <summary>
        /// Extension method: returns the existing T or adds one. go must not be null.
        /// </summary>
        public static T AddMissingComponent<T>(this GameObject go) where T : Component
        {
            T comp = go.GetComponent<T>();
            if (comp == null)
                comp = go.AddComponent<T>();
            return comp;
        }
        #endregion

        #region Undo
        public static void RegisterUndo(UnityEngine.Object obj, string name)
        {
        }
        #endregion

        #region UI components Get/Add
        /// <summary>
        /// Returns the existing Outline; only when none exists and createIfNull is true does it add
        /// one, otherwise it returns null.
        /// </summary>
        public static Outline GetEffectOutline(GameObject go, bool createIfNull)
        {
            Outline outline = go.GetComponent<Outline>();
            if (outline == null && createIfNull)
                outline = go.AddComponent<Outline>();
            return outline;
        }

        /// <summary>
        /// Outline derives from Shadow, so GetComponents&lt;Shadow&gt; also returns Outlines. Only
        /// a component whose exact type is Shadow is accepted, and if there are several, the last
        /// one wins.
        /// </summary>
        public static Shadow GetEffectShadow(GameObject go, bool createIfNull)
        {
            Shadow shadow = null;
            // The shared buffer is emptied first so nothing left from an earlier call is read.
            sTempGetShadowList.Clear();
            go.GetComponents<Shadow>(sTempGetShadowList);
            for (int i = 0; i < sTempGetShadowList.Count; ++i)
            {
                if (sTempGetShadowList[i].GetType() == typeof(Shadow))
                {
                    shadow = sTempGetShadowList[i];
                }
            }
            if (shadow == null && createIfNull)
                shadow = go.AddComponent<Shadow>();
            return shadow;
        }
        #endregion

        #region RectTransform
        /// <summary>
        /// RectTransform像素点位置，以父节点左上角为原点，x轴向右为正，y轴向下为正
        /// 注意：anchoredPosition不能直接反应UI的逻辑位置，因为anchoredPosition是以中心为原点的相对位置
        /// 如果不理解，可以将UI的左上角、中心（anchorXY不同的效果是不同的）作为原点，理解为类似listview中基于offset
        /// 的相对位置，而这里的position是纯粹的对于父节点的position
        /// </summary>
        public static Vector2 GetRectTransformPixelPos(RectTransform rectTrans)
        {
            // The result is the rect's top-left corner measured from the parent's top-left, with y
            // pointing down. Without a RectTransform parent, both bases stay 0 and the result is
            // just the offsets.
            float baseX = 0;
            float baseY = 0;
            if (rectTrans.parent != null)
            {
                RectTransform parent = rectTrans.parent.GetComponent<RectTransform>();
                if (parent != null)
                {
                    Vector2 size = parent.rect.size;
                    baseX = rectTrans.anchorMin.x * size.x;
                    // baseX is the left anchor line's distance from the parent's left edge; baseY
                    // is the top anchor line's distance from the parent's top edge.
                    baseY = (1 - rectTrans.anchorMax.y) * size.y;
                }
            }

            // offsetMax.y counts upward, so it is negated to count downward. For example, parent
            // 800x600, both anchors at (0.5,0.5), offsetMin (-50,-20) and offsetMax (50,20) give
            // (400-50, 300-20) = (350,280).
            return new Vector2(baseX + rectTrans.offsetMin.x, baseY + (-rectTrans.offsetMax.y));
        }

        public static Vector2 GetRectTransformPixelSize(RectTransform rectTrans)
        {
            return rectTrans.rect.size;
        }

        /// <summary>
        /// Keeps the left edge (offsetMin.x) and moves the right edge. Rect width equals
        /// parentWidth times the anchor span plus offsetMax.x minus offsetMin.x, so basewidth is
        /// the negated span.
        /// </summary>
        public static void SetRectTransformPixelWidth(RectTransform rectTrans, float width)
        {
            float basewidth = 0;
            if (rectTrans.parent != null)
            {
                RectTransform parent = rectTrans.parent.GetComponent<RectTransform>();
                if (parent != null)
                {
                    Vector2 ps = parent.rect.size;
                    basewidth = ps.x * (rectTrans.anchorMin.x - rectTrans.anchorMax.x);
                }
            }

            Vector2 offsetMin = rectTrans.offsetMin;
            Vector2 offsetMax = rectTrans.offsetMax;

            // For example, parent width 800, anchors stretched 0..1, offsetMin.x 10 and width 300
            // give offsetMax.x = -800 + 10 + 300 = -490, and 800 - 490 - 10 = 300.
            offsetMax.x = basewidth + offsetMin.x + width;
            rectTrans.offsetMax = offsetMax;
        }

        /// <summary>
        /// Keeps the top edge (offsetMax.y) and moves the bottom edge, matching the top-left,
        /// y-down convention of GetRectTransformPixelPos.
        /// </summary>
        public static void SetRectTransformPixelHeight(RectTransform rectTrans, float height)
        {
            float baseheight = 0;
            if (rectTrans.parent != null)
            {
                RectTransform parent = rectTrans.parent.GetComponent<RectTransform>();
                if (parent != null)
                {
                    Vector2 ps = parent.rect.size;
                    baseheight = ps.y * (rectTrans.anchorMax.y - rectTrans.anchorMin.y);
                }
            }

            Vector2 offsetMin = rectTrans.offsetMin;
            Vector2 offsetMax = rectTrans.offsetMax;

            // For example, with both anchors at one point (span 0), offsetMax.y 20 and height 60,
            // offsetMin.y becomes -40, and 20 - (-40) = 60.
            offsetMin.y = baseheight + offsetMax.y - height;
            rectTrans.offsetMin = offsetMin;
        }

        public static Rect GetRectTransformPixelRect(RectTransform rectTrans)
        {
            // Top-left origin with y pointing down, as in GetRectTransformPixelPos; the size comes
            // from rect.size.
            Vector2 pos = GetRectTransformPixelPos(rectTrans);
            Vector2 size = GetRectTransformPixelSize(rectTrans);
            return new Rect(pos.x, pos.y, size.x, size.y);
        }
        #endregion

        #region RectTransform Inter
        /// <summary>
        /// 将RectTransform的内部的百分比点（4个点可以用extension来封装）转为距中轴的本地坐标，相当于transform的局部坐标
        /// </summary>
        public static Vector2 GetPivotToInterOffset_Simple(RectTransform rectTrans, Vector2 inputInterOffset)
        {
            if (rectTrans == null)
                return Vector2.zero;

            // rect.x and rect.y are the lower-left corner relative to the pivot, so adding a
            // fraction of the size gives the point. For example, a 200x100 rect with a centred
            // pivot maps (0,0) to (-100,-50), (0.5,0.5) to (0,0) and (1,1) to (100,50).
            Rect rect = rectTrans.rect;
            Vector2 worldInterPos = Vector2.zero;
            worldInterPos.x = rect.x + rect.width * inputInterOffset.x;
            worldInterPos.y = rect.y + rect.height * inputInterOffset.y;
            return worldInterPos;
        }
        #endregion

        #region RectTransform Position

        /// <summary>
        /// 获取UI的某个特定百分比分位处的世界坐标，比如左下角（0，0）到右上角（1，1）
        /// 返回2f因为UI是2维的
        /// </summary>
        public static Vector2 GetWorldInterPosition(RectTransform trans, Vector2 inputInterOffset)
        {
            if (trans == null)
                return Vector2.zero;

            Vector2 dis = GetPivotToInterOffset_Simple(trans, inputInterOffset);
            // TransformPoint applies the transform's position, rotation and scale; the z of the
            // result is dropped on return.
            dis =  trans.TransformPoint(dis);
            return dis;
        }

        public static void SetWorldInterPosition(RectTransform trans, Vector2 inputInterOffset, Vector2 worldPos)
        {
            if (trans == null)
                return;

            Vector2 dis = GetPivotToInterOffset_Simple(trans, inputInterOffset);
            // TransformVector applies rotation and scale without translation, giving the world
            // offset from the pivot to the chosen point; subtracting it from worldPos puts the
            // pivot where that point lands. With no rotation, scale 1, a centred 200x100 rect,
            // fraction (1,1) and worldPos (300,200), the pivot moves to (200,150).
            dis = trans.TransformVector(dis);
            // The existing z is kept; only x and y change.
            Vector3 pos = trans.position;
            pos.x = worldPos.x - dis.x;
            pos.y = worldPos.y - dis.y;
            trans.position = pos;
        }

        ////////////轴心偏移相关
        public static Vector2 GetWorldPosition(RectTransform trans)
        {
            if (trans == null)
                return Vector2.zero;

            // Returns the pivot's world position with z dropped.
            Vector3 pos = trans.position;
            return new Vector2(pos.x, pos.y);
        }

        public static void SetWorldPosition(RectTransform trans, Vector2 worldPos)
        {
            if (trans == null)
                return;

            // z is kept so the object's depth does not change.
            Vector3 pos = trans.position;
            pos.x = worldPos.x;
            pos.y = worldPos.y;
            trans.position = pos;
        }

        public static Vector2 GetWorldPosition_LT(RectTransform trans)
        {
            // Each getter and setter below passes its RTInterPos constant to GetWorldInterPosition
            // or SetWorldInterPosition, so a null transform gives Vector2.zero or no change.
            return GetWorldInterPosition(trans, RTInterPos.LeftTop);
        }

        public static void SetWorldPosition_LT(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.LeftTop, worldPos);
        }
        public static Vector2 GetWorldPosition_LM(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.LeftMiddle);
        }

        public static void SetWorldPosition_LM(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.LeftMiddle, worldPos);
        }
        public static Vector2 GetWorldPosition_LB(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.LeftBottom);
        }
        public static void SetWorldPosition_LB(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.LeftBottom, worldPos);
        }
        public static Vector2 GetWorldPosition_CT(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.CenterTop);
        }

        public static void SetWorldPosition_CT(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.CenterTop, worldPos);
        }
        public static Vector2 GetWorldPosition_CM(RectTransform trans)
        {
            // Uses the CenterMiddle constant in the same way as the other wrappers.
            return GetWorldInterPosition(trans, RTInterPos.CenterMiddle);
        }

        public static void SetWorldPosition_CM(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.CenterMiddle, worldPos);
        }
        public static Vector2 GetWorldPosition_CB(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.CenterBottom);
        }
        public static void SetWorldPosition_CB(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.CenterBottom, worldPos);
        }
        public static Vector2 GetWorldPosition_RT(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.RightTop);
        }

        public static void SetWorldPosition_RT(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.RightTop, worldPos);
        }
        public static Vector2 GetWorldPosition_RM(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.RightMiddle);
        }

        public static void SetWorldPosition_RM(RectTransform trans, Vector2 worldPos)
        {
            SetWorldInterPosition(trans, RTInterPos.RightMiddle, worldPos);
        }
        public static Vector2 GetWorldPosition_RB(RectTransform trans)
        {
            return GetWorldInterPosition(trans, RTInterPos.RightBottom);
        }
        public static void SetWorldPosition_RB(RectTransform trans, Vector2 worldPos)
        {
            // Uses the RightBottom constant in the same way as the other wrappers.
            SetWorldInterPosition(trans, RTInterPos.RightBottom, worldPos);
        }
        #endregion

        #region Size
        ////////////大小
        public static Vector2 GetWorladSize(RectTransform rectTrans)
        {
            if (rectTrans == null)
                return Vector2.zero;
            // TransformVector applies rotation and lossy scale to the size, so scale 0.5 turns
            // 200x100 into 100x50, while a 90-degree turn about z gives (-100,200): with rotation
            // the result can be negative and is not the axis-aligned extent.
            return rectTrans.TransformVector(rectTrans.rect.size);
        }
        #endregion
    }
}
