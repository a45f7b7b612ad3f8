/*
 * Relays trigger entries from the assigned OnTriggerObject. When an object tagged Player enters,
 * it enables the guide window and shows the novice trigger looked up by m_StrGestureID. It
 * subscribes in Start and unsubscribes in OnDestroy, and both are skipped when no trigger object
 * is assigned.
 */
using UnityEngine;

public class CGuideItemCollider : MonoBehaviour
{
	public OnTriggerObject m_TriggerCollider;

    public string m_StrGestureID;
	private void OnSomeColliderEnter(Collider collider)
    {
        if (collider.tag == "Player")
        {
            CGuideWindow _win = (CGuideWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_GuideWindow, gameObject);
           _win.ShowGesture(Service.instance.f_getNoviceTrigger(m_StrGestureID));
        }
    }

	#region mono
	// Use this for initialization
	void Start () 
	{
		if(null != m_TriggerCollider)
		{
			m_TriggerCollider.OnEnter += OnSomeColliderEnter;
		}
	}

	void OnDestroy()
	{
		if(null != m_TriggerCollider)
		{
			m_TriggerCollider.OnEnter -= OnSomeColliderEnter;
		}
	}
	#endregion mono
}
