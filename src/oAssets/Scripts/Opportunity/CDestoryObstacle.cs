using UnityEngine;

/// <summary>
/// 这是一个辅助脚本，绑在摄像机底部，用于触发侧边小于屏幕的障碍物的回收
/// </summary>

public class CDestoryObstacle: MonoBehaviour {
}
