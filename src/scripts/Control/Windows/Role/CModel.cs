/*
 * A horizontal drag spins the node about its local Y axis; dragging right by 10 turns it by -5
 * degrees.
 */
using UnityEngine;

/// <summary>
/// 模型窗口中承载模型的节点：CRoleModelWindow 旋转它；触摸碰撞体打开后，拖动即旋转模型
/// </summary>
public class CModel : MonoBehaviour
{
    public float m_DragSpeed = 0.5f;

    void OnDrag(Vector2 delta)
    {
        transform.Rotate(0, -delta.x * m_DragSpeed, 0);
    }
}
