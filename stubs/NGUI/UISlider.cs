// Stand-in for NGUI's UISlider and UIScrollBar (NGUI plug-in is not available here): old and new value names share one state.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public int numberOfSteps;
	public UIWidget foregroundWidget;	// a filled sprite here shows the value
	float mValue = 1f;

	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		// Unlike NGUI, no onChange delegates run here.
		set
		{
			mValue = Mathf.Clamp01(value);
			UISprite fg = foregroundWidget as UISprite;
			if (fg != null && fg.type == UISprite.Type.Filled) fg.fillAmount = this.value;
		}
	}

	public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : UISlider
{
	public float scrollValue { get { return value; } set { this.value = value; } }
}
