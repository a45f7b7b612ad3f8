/// <summary>
/// 定位信息：纬度和经度。
/// </summary>
public class Vo_Location_s
{
	public string latitude;
	public string longitude;
}

/// <summary>
/// 定位信息的数字形式（由 Vo_Location_s 解析而来）：经度和纬度。
/// </summary>
public class Vo_Location
{
	public double longitude;
	public double latitude;

	/// <summary>
	/// Longitude comes before latitude here, the reverse of the field order in Vo_Location_s.
	/// </summary>
	public Vo_Location(double longitude, double latitude)
	{
		this.longitude = longitude;
		this.latitude = latitude;
	}
}
