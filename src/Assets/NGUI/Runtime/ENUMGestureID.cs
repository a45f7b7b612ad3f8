//新手引导的手势(noviceTrigger表的inputMove)
public enum ENUMGestureID
{
	LOCK,		//锁定,不显示手势
	FREE,		//自由滑动
	LEFT,
	RIGHT,
	DOWN,
	UP,
	UP1OF2,		//两段跳的第一下
	DBCLICK,
	UP2OF2,		//两段跳的第二下
}
