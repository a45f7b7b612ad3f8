/*
 * Stretches or shifts this object to fit when the CRoot above it reports a height overflow. Awake
 * locates the root, and DoAdjust applies each enabled flag a single time. Each flag rewrites one
 * thing through the root's GetOutHeight or GetNewHeight: the position, the scale, the NGUI panel
 * clipping or the camera viewport.
 */
using UnityEngine;

public class CAdjustScalePosition : MonoBehaviour
{
	public CRoot m_Root = null;
	/// <summary>
	/// Set only once an adjustment has actually run, so calls made while the root is not
	/// overflowing leave it false and a later call can still adjust.
	/// </summary>
	public bool m_Adjusted = false;
	public bool m_PosY = false;
	public bool m_CalcLocalPosY = false;
	public bool m_ScaleY = false;
    public bool m_UpOrDown = false;
    public bool m_PanelClippingH = false;
   
	public bool m_PanelClippingY = false;
    public bool m_CameraViewPortY = false;
    public bool test = false;

	void Awake()
	{
		if(null == m_Root)
		{
			m_Root = NGUITools.FindInParents<CRoot>(gameObject);
		}
	}

	public void DoAdjust()
	{
		if(m_Adjusted)
		{
			return;
		}
		if(!m_Root.IsHeightOut())
		{
			return ;
		}

		m_Adjusted = true;
		// m_CalcLocalPosY takes precedence, so m_PosY is applied only when it is off and the two
		// never combine.
		if(m_CalcLocalPosY)
		{
			Vector3 positon = transform.localPosition;
			positon.y = m_Root.GetNewHeight(positon.y);
			transform.localPosition = positon;
		}
		else if(m_PosY)
		{
			Vector3 positon = transform.localPosition;
            // Moves by half the overflow: a GetOutHeight of 80 shifts y by +40 when m_UpOrDown is
            // true and by -40 otherwise.
            if (m_UpOrDown)
            {
                positon.y += m_Root.GetOutHeight() / 2;
            }
            else
            {
                positon.y -= m_Root.GetOutHeight() / 2;
            }
            transform.localPosition = positon;
			
		}
		if(m_ScaleY)
		{
		    Vector3 scale = transform.localScale;
			scale.y = m_Root.GetNewHeight(scale.y);
			transform.localScale = scale;
		}


        if (m_PanelClippingH)
        {
            // Both clipping flags expect a UIPanel on this same object; clipRange holds the centre
            // in x,y and the size in z,w, so this rescales the clip height.
            UIPanel panel = gameObject.GetComponent<UIPanel>();
            Vector4 tem = panel.clipRange;
            tem.w = m_Root.GetNewHeight(tem.w);
            panel.clipRange = tem;
        }
		if(m_PanelClippingY)
		{
			UIPanel panel = gameObject.GetComponent<UIPanel>();
			Vector4 tem = panel.clipRange;
			tem.y = m_Root.GetNewHeight(tem.y);
			panel.clipRange = tem;
		}

        if (m_CameraViewPortY)
        {
            Rect tem = camera.rect;
            // Moves the viewport's y only halfway toward the recalculated value: y 0.2 with
            // GetNewHeight 0.4 becomes (0.4-0.2)/2+0.2 = 0.3.
            tem.y = (m_Root.GetNewHeight(tem.y) - tem.y) / 2 + tem.y;
            camera.rect = tem;
        }

        if (test)
        {
            Vector3 mLocalScale = transform.localScale;
            // Adds the screen height beyond 960 to the y scale, so 1136 adds 176, then logs the
            // result.
            mLocalScale.y += Screen.height - 960;
            Logcat.LogError(Screen.height + "========" + mLocalScale.y);
            transform.localScale = mLocalScale;
        }
	}
}
