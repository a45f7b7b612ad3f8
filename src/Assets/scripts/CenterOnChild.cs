using UnityEngine;

/// <summary>
/// 可指定居中子项的 UICenterOnChild：居中到 target 后，keepCentering 为 false 时停止自动居中，列表可自由拖动
/// </summary>
public class CenterOnChild : UICenterOnChild
{
	public void CenterOnTransform(Transform target, bool keepCentering)
	{
		CenterOn(target);
		enabled = keepCentering;
	}
}
