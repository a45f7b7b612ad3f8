/*
 * Holds inspector-assigned button data for other code to read; of all the labels, SetText writes
 * only m_Label.
 */
using UnityEngine;

/// <summary>
/// 窗口按钮：按钮值（窗口在点击时据此区分按钮）、序号，以及按钮上的文字和图片
/// </summary>
public class CUIButton : MonoBehaviour
{
    public ENUMBTNVALUE m_BtnValue;
    public int m_Index;
    public UILabel m_Label;
    public UILabel m_Label2;
    public UILabel m_Label3;
    public UILabel[] m_Labels;
    public UISprite m_Sprite;
    public UISprite[] m_Sprites;

    public void SetText(string theStr)
    {
        m_Label.text = theStr;
    }
}
