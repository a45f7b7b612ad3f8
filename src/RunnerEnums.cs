//路径的名字(PathManager)
public enum PathName
{
}

//角色移动/跳跃状态
public enum PlayerState
{
	normal,
	dead,
}
