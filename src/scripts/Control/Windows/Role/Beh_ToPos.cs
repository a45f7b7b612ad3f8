using UnityEngine;

/// <summary>
/// 飞向位置：localPosition 每秒以 m_Speed 的比例逼近 m_to；CRoleModelWindow.newPost 可直接放到 m_to
/// </summary>
public class Beh_ToPos : MonoBehaviour
{
    public Vector3 m_to;
    public float m_Speed = 10f;

    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, m_to, m_Speed * Time.deltaTime);
    }
}
