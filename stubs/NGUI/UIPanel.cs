// Stand-in for NGUI's UIPanel (NGUI plug-in is not available here): holds alpha and the clipping region of its widgets.
using UnityEngine;

public class UIPanel : UIRect
{
	public bool widgetsAreStatic;
	public Vector4 clipRange;			// x, y: centre, z, w: size, in the panel's local space
	internal Vector2 clipOffset;		// how far the clipped view has been scrolled
	float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// World position of the middle of the clipped view.
	internal Vector3 worldCenter { get { return transform.TransformPoint(new Vector3(clipRange.x + clipOffset.x, clipRange.y + clipOffset.y, 0f)); } }
}
