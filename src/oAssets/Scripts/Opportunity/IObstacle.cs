//路上的障碍物/物件:数据和移动速度
public interface IObstacle
{
	Vo_Vector3 vo { get; }
	/// <summary>
	/// Writable, so callers can change an obstacle's speed while it exists.
	/// </summary>
	float m_Speed { get; set; }
}
