/*
 * Rescales its transform every frame from a design size and the adjustment ratios of the parent
 * CRoot, pausing while an attached animation plays. Only BasedOnWidth and BasedOnHeight change
 * anything; the other styles, including the default Both, write the current scale back unchanged.
 */
using UnityEngine;
public class CScale : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both,
		BasedOnHeight,
		BasedOnWidth,
    }

    public Vector2 m_UIOriginSize;
    public Camera uiCamera;

    /// <summary>
    /// Style dictates how the scale is calculated.
    /// </summary>

    public Style style = Style.Both;

    public bool AdjustYFit = false;

    Transform mTrans;
    CRoot mRoot;
    Animation mAnim;
    Rect mRect;

    void Awake()
    {
        mAnim = animation;
        mRect = new Rect();
        mTrans = transform;
    }

    void Start()
    {
        if (uiCamera == null)
        {
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
        // Update uses mRoot on every frame, so a CRoot must exist among the parents.
        mRoot = NGUITools.FindInParents<CRoot>(gameObject);
    }

    void Update()
    {
        if (mAnim != null && mAnim.isPlaying) return;

        Vector3 localScale = mTrans.localScale;
        if (style == Style.BasedOnWidth)
        {
            // Both axes use the x ratio: a design size of (100, 50) with ratio 1.2 gives (120,
            // 60).
            localScale.x = m_UIOriginSize.x * mRoot.RatioAdjustment.x;
            localScale.y = m_UIOriginSize.y * mRoot.RatioAdjustment.x;
        }
        else if (style == Style.BasedOnHeight)
        {
            float ratio = 1f;
            // x takes the x ratio when IsHeightOut is true, and the y ratio otherwise.
            if (mRoot.IsHeightOut())
            {
                ratio = mRoot.RatioAdjustment.x;
            }
            else
            {
                ratio = mRoot.RatioAdjustment.y;
            }
            localScale.x = m_UIOriginSize.x * (ratio);
            if (AdjustYFit == true)
            {
                // Adds the out height instead of multiplying, e.g. 50 plus 20 gives 70.
                localScale.y = m_UIOriginSize.y + mRoot.GetOutHeight();
            }
            else
            {
                localScale.y = m_UIOriginSize.y * (mRoot.RatioAdjustment.y);
            }
        }

        mTrans.localScale = localScale;
    }
}
