using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Scales the UI root and keeps a static list of live roots. Ratios are measured against
/// m_OriginSize (width by height).
/// </summary>
public class CRoot : MonoBehaviour
{
    public enum Scaling
    {
        /// <summary>
        /// This mode was the default in older versions of UIFont, and matches
        /// how dynamic fonts assigned to UILabels have been sized for a while.
        /// It sizes each label's font according to it's size and the UIRoot's
        /// currently set resolution, ignoring any local scale transforms.
        /// </summary>
        PixelPerfect,

        /// <summary>
        /// The UIRoot's manual height is considered the reference size, and
        /// UI elements' sizes are adjusted based on the screen size compared
        /// to this reference size.
        /// </summary>
        FixedSize,

        /// <summary>
        /// Behaviour is the same as FixedSize.
        /// </summary>
        FixedSizeOnMobiles
    }

    public UICamera m_UICamera;
    /// <summary>
    /// 320 by 480 is a 1.5 height-to-width ratio, the same threshold as
    /// IsScreenHeightOutOfProportion.
    /// </summary>
    public Vector2 m_OriginSize = new Vector2(320, 480);

    #region NGUI Origin

    public Scaling scalingStyle = Scaling.FixedSize;

    public int manualHeight = 480;
    public int manualWidth = 480;

    public int minimumHeight = 320;
    public int minimumWidth = 320;

    public int maximumHeight = 1536;

    public int maximumWidth = 1536;

    [HideInInspector]
    public bool automatic = false;
    #endregion NGUI Origin

    /// <summary>
    /// Convenience function that returns the currently relevant height of the UI.
    /// In Fixed Size mode this will be 'manual height'.
    /// </summary>

    public int activeHeight
    {
        // Both fixed modes return manualHeight whatever the screen. PixelPerfect clamps the screen
        // height to the minimum and maximum, e.g. 2048 gives 1536.
        get
        {
            int height = Mathf.Max(2, Screen.height);

            if (scalingStyle == Scaling.FixedSize)
            {
                return manualHeight;
            }
            else if (scalingStyle == Scaling.FixedSizeOnMobiles)
            {
                return manualHeight;
            }
            else
            {
                if (height < minimumHeight) return minimumHeight;
                if (height > maximumHeight) return maximumHeight;
            }
            return height;
        }
    }

    /// <summary>
    /// Convenience function that returns the currently relevant width of the UI.
    /// In Fixed Size mode this will be 'manual width'.
    /// </summary>

    public int activeWidth
    {
        // As activeHeight: fixed modes return manualWidth, PixelPerfect clamps, e.g. a 200-wide
        // screen gives 320.
        get
        {
            int width = Mathf.Max(2, Screen.width);
            if (scalingStyle == Scaling.FixedSize)
            {
                return manualWidth;
            }
            else if (scalingStyle == Scaling.FixedSizeOnMobiles)
            {
                return manualWidth;
            }
            else
            {
                if (width < minimumWidth) return minimumWidth;
                if (width > maximumWidth) return maximumWidth;
            }
            return width;
        }
    }

    /// <summary>
    /// Convenience function that returns 'adjustment = activeSize / desiredSize'.
    /// The adjustment value can be used to remap pixel-based values into the virtual coordinates used by the UI.
    /// </summary>

    public Vector2 pixelSizeAdjustment
    {
        get
        {
            // Height is passed first, matching GetPixelSizeAdjustment's parameter order.
            return GetPixelSizeAdjustment(Screen.height, Screen.width);
        }
    }

    public Vector2 RatioAdjustment
    {
        get
        {
            Vector2 _ratio = Vector2.one;
            // The int divides by a float, so the ratio keeps its fraction: 480 by 480 against 320
            // by 480 gives (1.5, 1).
            _ratio.x = this.activeWidth / this.m_OriginSize.x;
            _ratio.y = this.activeHeight / this.m_OriginSize.y;
            return _ratio;
        }
    }

    public bool IsHeightOut()
    {
        // True when the active area is taller than the origin ratio. With the defaults, 480/480 =
        // 1 is not above 1.5.
        bool _result = (activeHeight * 1.0f / activeWidth) > m_OriginSize.y / m_OriginSize.x;

        return _result;
    }

    public float GetOutHeight()
    {
        // Extra height in origin-width units: a 320 by 568 active area gives 320 * (1.775 - 1.5) =
        // 88. It is negative for wider areas.
        float _result = m_OriginSize.x * ((activeHeight * 1.0f / activeWidth) - m_OriginSize.y / m_OriginSize.x);

        return _result;
    }

    public float GetNewHeight(float oldHeight)
    {
        // Scales by activeHeight over origin height: 100 at an active height of 960 gives 200.
        return oldHeight / m_OriginSize.y * activeHeight;
    }

    /// <summary>
    /// Convenience function that can be used to determine the appropriate scale for the specified game object.
    /// For example, if the object is under a UIFrame, it will return the ratio of pixels to UI units.
    /// If the object is under a UIRoot, it will return Vector2.one.
    /// </summary>

    static public Vector2 GetPixelSizeAdjustment(GameObject go)
    {
        CRoot root = NGUITools.FindInParents<CRoot>(go);
        return (root != null) ? root.pixelSizeAdjustment : Vector2.one;
    }

    /// <summary>
    /// Convenience function that returns 'adjustment = activeSize / desiredSize'.
    /// The adjustment value can be used to remap pixel-based values into the virtual coordinates used by the UI.
    /// </summary>

    public Vector2 GetPixelSizeAdjustment(int height, int width)
    {
        height = Mathf.Max(2, height);
        width = Mathf.Max(2, width);

        if (height < minimumHeight)
        {
            height = minimumHeight;
        }
        if (width < minimumWidth)
        {
            width = minimumWidth;
        }

        if (scalingStyle == Scaling.FixedSize)
        {
            return new Vector2((float)manualWidth / width, manualHeight / (float)height);
        }
        else if (scalingStyle == Scaling.FixedSizeOnMobiles)
        {
            return new Vector2((float)manualWidth / width, (float)manualHeight / height);
        }
        else
            return Vector2.one;
    }
    // List of all active UIRoots
    static List<CRoot> mRoots = new List<CRoot>();

    /// <summary>
    /// List of all active UIRoot instances.
    /// </summary>
    static public List<CRoot> list { get { return mRoots; } }


    Transform mTrans = null;

    void Awake()
    {
        mTrans = transform;
        // Registered here and removed in OnDestroy, so Broadcast reaches only live roots.
        mRoots.Add(this);

        // The automatic flag converts once to PixelPerfect and is then cleared.
        if (automatic)
        {
            scalingStyle = Scaling.PixelPerfect;

            // Deprecated variable
            automatic = false;
        }

        Init();
    }

    void OnDestroy() { mRoots.Remove(this); }

    private void Init()
    {
        // Ensure we are not using an orthographic camera
        UIOrthoCamera oc = GetComponentInChildren<UIOrthoCamera>();

        if (oc != null)
        {
            Logcat.LogWarning("CScreenOriginSize should not be active at the same time as UIOrthoCamera. Disabling UIOrthoCamera.", oc);

            Camera cam = oc.gameObject.GetComponent<Camera>();
            oc.enabled = false;
            if (cam != null) cam.orthographicSize = 1f;
        }

        // For a screen taller than 1.5 and taller than the origin height, manualHeight becomes the
        // screen height in origin-width units: at 640 by 1136, 1136 / (640 / 320) = 568.
        // manualWidth is left as set.
        if (IsScreenHeightOutOfProportion())
        {
            float _officHeight = Screen.height;
            if (_officHeight > m_OriginSize.y)
            {
                float _officWidth = Screen.width / m_OriginSize.x;
                _officWidth = Screen.height / _officWidth;
                manualHeight = (int)_officWidth;
            }
        }
    }


    private void InitManualHeight()
    {
        // fix 640*960的问题
        if (Screen.width < manualWidth)
        {
            float _officScale = manualWidth / (Screen.width * 1.0f);
            manualHeight = (int)(_officScale * manualHeight);
            manualWidth = (int)(Screen.width * _officScale);
        }
    }

    public static bool IsScreenHeightOutOfProportion()
    {
        return (Screen.height * 1.0f / (Screen.width * 1.0f)) > 1.5f;
    }
    
	void Update ()
    {
        if (mTrans != null)
        {
            float screenHeight = activeHeight;

            if (screenHeight > 0f)
            {
                // Keep the root scaled to a normalized value
                // Values:
                // 2.0f == 1 unit is 1 pixel
                // 1.0f == 1 unit is half pixel
                // 4.0f == 1 unit is 2 pixels
                const float normalizedScreenWidth = 2f;
                // The root spans two units across activeHeight: an active height of 480 gives a
                // scale of about 0.00417.
                float scale = normalizedScreenWidth / screenHeight;
                Vector3 localScale = mTrans.localScale;

                // Assigns the scale only when some axis differs from it.
                if (Mathf.Abs(localScale.x - scale) > float.Epsilon ||
                    Mathf.Abs(localScale.y - scale) > float.Epsilon ||
                    Mathf.Abs(localScale.z - scale) > float.Epsilon)
                {
                    mTrans.localScale = new Vector3(scale, scale, scale);
                }
            }
        }
    }


    /// <summary>
    /// Broadcast the specified message to the entire UI. Convenience function.
    /// </summary>

    static public void Broadcast(string funcName)
    {
        // The count is read once, before the loop starts.
        for (int i = 0, imax = mRoots.Count; i < imax; ++i)
        {
            CRoot root = mRoots[i];
            if (root != null) root.BroadcastMessage(funcName, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Broadcast the specified message with a single parameter on the entire UI. Convenience function.
    /// </summary>

    static public void Broadcast(string funcName, object param)
    {
        // A null parameter logs an error and broadcasts nothing.
        if (param == null)
        {
            Logcat.LogError("SendMessage is bugged when you try to pass 'null' in the parameter field. It behaves as if no parameter was specified.");
        }
        else
        {
            for (int i = 0, imax = mRoots.Count; i < imax; ++i)
            {
                CRoot root = mRoots[i];
                if (root != null) root.BroadcastMessage(funcName, param, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
