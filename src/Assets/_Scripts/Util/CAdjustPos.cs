/*
 * Sets the target transform's local position to the stored normal position whenever AdjustPos is
 * called.
 */
using UnityEngine;

public class CAdjustPos : MonoBehaviour {

	public Transform m_Target = null;
	public Vector3 m_Pos_Normal;
	public Vector3 m_Pos_Ip4;

	public void AdjustPos()
	{
		Vector3 _pos = m_Pos_Normal;
		
		m_Target.localPosition = _pos;
	}
}
