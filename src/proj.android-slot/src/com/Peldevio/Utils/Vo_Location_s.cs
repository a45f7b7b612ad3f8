/// <summary>
/// 定位信息：纬度和经度。
/// </summary>
public class Vo_Location_s
{
	public string latitude;
	public string longitude;
}
