//按钮的值(CUIButton.m_BtnValue)
public enum ENUMBTNVALUE
{
	NONE,
	YES,
	NO,
	BTN_0,
	BTN_1,
	BTN_2,
	BTN_3,
	BTN_4,
	BTN_5,
	BTN_6,
	BTN_7,
	BTN_8,
	BTN_9,
}

//游戏的状态(CGame.ChangeGameState)
public enum EnumGameState
{
	BeforeStart,		//开始前(主界面)
	LevelStory,			//关卡剧情
	PlayStart,			//开跑
	Running,			//跑动中
	PlayResume,			//暂停后继续
	PlayOver,			//结束
	ReturnBeforeStart,	//回到开始前
	PlayPause,			//暂停(返回键/切后台)
	PlayDie,			//撞死, 等待复活界面
	WaittingRevive,		//复活界面
}
