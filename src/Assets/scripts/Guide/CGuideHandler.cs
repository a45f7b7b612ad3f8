/*
 * Stub IGuideHandler: Handler and PlayBack both return false, and the next and previous links are
 * plain auto-properties.
 */
using UnityEngine;

public class CGuideHandler : MonoBehaviour, IGuideHandler
{ 
	public CGuideHandler()
    {

    }

	public bool Handler()
	{
		return false;
	}

	//-------------------接口实现--------------------
	public IGuideHandler m_NextHandler { get; set; }

	public IGuideHandler m_PrevHandler { get; set; }

	public bool PlayBack()
	{
		return false;
	}
}
