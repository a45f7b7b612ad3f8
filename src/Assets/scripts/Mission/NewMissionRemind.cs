/*
 * Makes an icon pulse while the component is enabled, using an iTween ping-pong scale loop, and
 * restores the icon's scale when the component is disabled.
 */
using UnityEngine;
using System.Collections;

public class NewMissionRemind : MonoBehaviour {

	public Transform newIcon;
	private Vector3 originalScale;
	void Start () 
	{
	}
	void OnEnable()
	{
		DoRemindEffect();
	}
	void OnDisable()
	{
		StopRemindEffect();
	}
	public void DoRemindEffect()
	{
		if( newIcon == null)
		{
			newIcon = transform;
		}
		// Saved here so StopRemindEffect can undo the tween. The target is the current scale minus
		// 10 on x and y, and it is reached over one second and back.
		originalScale = newIcon.localScale;
		var oriScale = new Vector3(newIcon.localScale.x-10, newIcon.localScale.y-10, newIcon.localScale.z);
		
		iTween.ScaleTo(newIcon.gameObject, iTween.Hash("scale", oriScale,"time", 1, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
		
	}
	public void StopRemindEffect()
	{
		if( newIcon != null)
		{
			iTween.Stop(newIcon.gameObject);
			newIcon.localScale = originalScale;
		}
	}
	IEnumerator RemindEffectCoroutine()
	{
		yield return null;
	}

}
