/*
 * Serializable, so Unity saves clip and speed with the owning component.
 */
using UnityEngine;

//一个动作:动画片段和播放速度(0按1算)
[System.Serializable]
public class AnimationInfo
{
	public AnimationClip clip;
	public float speed;
}
