/*
 * Fills a slot's name and number labels and tracks whether the slot is filled. Filled slots set
 * their parent panel to full alpha, and Reset clears the labels and dims the panel to half.
 */
using UnityEngine;

public class Beh_ItemPos : MonoBehaviour
{
	public UILabel m_strName;
	public UILabel m_number;
	public bool isEmpty = true;

	public void SetActiveVal( string theStrName, string theStrNum )
	{
		isEmpty = false;
		m_strName.text = theStrName;
		m_number.text  = theStrNum;

		// Only affects the parent when it has a UIPanel.
		UIPanel _panel = transform.parent.GetComponent<UIPanel>();
		if( null != _panel )
		{
			_panel.alpha = 1.0f;
		}
	}

	public void Reset()
	{
		isEmpty = true;
		if( null != m_number )
		{
			m_number.text = string.Empty;
		}
		if( null != m_strName )
		{
			m_strName.text = string.Empty;
		}

		UIPanel _panel = transform.parent.GetComponent<UIPanel>();
		if( null != _panel )
		{
			_panel.alpha = 0.5f;
		}
	}

}
