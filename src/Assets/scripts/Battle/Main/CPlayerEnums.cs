//跑动中改变的属性(CPlayer.NotifyOnUpdateScore)
public enum enumChangedAttribute
{
	Score,		//分数
	Coins,		//金币
	Lianji,		//连击
	Star,		//星星
	Tili,		//体力
	RenXin,		//人心
	Girl,		//女神
	Car,		//载具
	valuation,	//估值
}

//玩家的输入(可按位组合)
public enum InputMove
{
	none = 0,
	left = 1,
	right = 2,
	up = 4,
	down = 8,
	jump = 16,
	click = 32,
	doubleClick = 64,
	mouseWheel = 128,
	all = 255,
}

//换道方向(0为左)
public enum OnChangeTrackDirection
{
	LEFT = 0,
	Left = LEFT,
	RIGHT = 1,
}

//碰撞点在障碍物的左右
public enum ImpactX
{
	Left,
	Middle,
	Right,
}

//碰撞点在障碍物的上下
public enum ImpactY
{
	Lower,
	Middle,
	Upper,
}

//碰撞点在障碍物的前后
public enum ImpactZ
{
	Before,
	Middle,
	After,
}

//绊倒的方式
public enum StumbleType
{
	Side,
}

public enum StumbleHorizontalHit
{
	Center,
}

public enum StumbleVerticalHit
{
	Lower,
	Middle,
	Upper,
}
