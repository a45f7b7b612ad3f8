//开宝箱(抽奖)窗口从哪里打开
public enum ENUMOPENFROM_BINGO
{
	DALIY,		//每日抽奖
	FDLIST,		//好友排行
	GOTBOX,		//得到宝箱
}
