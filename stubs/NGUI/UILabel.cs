// Stand-in for NGUI's UILabel and UIFont (NGUI plug-in is not available here): a label keeps its text, color and font.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}

public class UILabel : UIWidget
{
	public UIFont font;
	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}
