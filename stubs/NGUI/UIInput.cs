// Stand-in for NGUI's UIInput (NGUI plug-in is not available here): a text field; value and text are one state, shown on its label.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public bool selected;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? "";
			if (label != null) label.text = mValue;
		}
	}

	public string text { get { return value; } set { this.value = value; } }
}
