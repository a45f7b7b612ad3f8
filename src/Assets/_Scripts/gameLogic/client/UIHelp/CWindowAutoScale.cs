using UnityEngine;

/// <summary>
/// 窗口随边框自动变化大小
/// </summary>

[AddComponentMenu("RALLEZO/Window Auto-Scale")]
public class CWindowAutoScale : MonoBehaviour
{
	// Scaling order for the widget when multiple scripts are present.
	// For instance, setting the order to 3 means this call will come after calls with order of 1 and 2.
	// Widget scale operations should probably be at 0 or 1.
	public int updateOrder = 0;
	public Camera uiCamera;
	public float yawAmount = 1f;
	Transform mTrans;

	/// <summary>
	/// Reset the scale when disabled.
	/// </summary>

	void OnDisable ()
    {
        if (null != mTrans)
        {
            // Restores full size so a re-enabled window does not keep the last computed shrink.
            mTrans.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Find the camera responsible for this object, and cache required values.
    /// </summary>

    void Start ()
	{
		if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);

        mTrans = transform;

		UpdateManager.AddCoroutine(this, updateOrder, CoroutineUpdate);
	}
	
	/// <summary>
	/// Update the widget's scale from its horizontal position in the viewport.
	/// </summary>
	
	void CoroutineUpdate (float delta)
	{
        if (uiCamera != null)
        {
            // World position distance from UICamera.viewportPoint 0, 0 / 1,1
            Vector3 locationPercent = uiCamera.WorldToViewportPoint(mTrans.position);

            // Scale falls off linearly with horizontal distance from the viewport centre. For
            // example, x = 0.9 with yawAmount 1 gives 1 - 0.4 = 0.6. At the centre it stays 1, and
            // z keeps its current value.
            Vector3 targetScale = new Vector3(1 - Mathf.Abs(locationPercent.x - 0.5f) * yawAmount,
                                                1 - Mathf.Abs(locationPercent.x - 0.5f) * yawAmount, 
                                                mTrans.localScale.z);

            // Clamped so a large yawAmount or an off-screen position never yields a negative,
            // mirrored scale.
            if (targetScale.x < 0f) targetScale.x = 0f;
            if (targetScale.y < 0f) targetScale.y = 0f;

            mTrans.localScale = targetScale;
        }
	}

}
