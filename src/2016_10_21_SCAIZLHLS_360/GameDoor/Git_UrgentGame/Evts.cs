/*
 * Holds the event-name strings sent through Analysisor.sendEvt; GameDoorTemplate, for example,
 * sends event_errorLog for every logged exception. The value string, not the field name, is what
 * gets sent, and a few differ from their names. For example, Event_Guide_NT_1 sends
 * "Event_Guide_NT1", and the App Store charge events drop the "Event_" prefix. The class derives
 * from MonoBehaviour but holds only const fields, so its members are read through the type without
 * any instance. The groups follow the game's screens: startup and loading, notices, guide,
 * leaderboards, contact and Weibo binding, player info, role, carrier and collection screens,
 * store and Bingo, play, pause, revive, game over, tutorial steps, crash events and App Store
 * charge steps.
 */
using UnityEngine;
/// <summary>
/// 记录事件名称.
/// </summary>
public class Evts : MonoBehaviour
{	

	//===========================================================================================
	
	//游戏开始阶段
	public const string Event_init_GameStart = "Event_init_GameStart";
	
	//----
	
	//打开加载界面
	public const string Event_LoadingWindow_Open = "Event_LoadingWindow_Open";

	//资源加载
	public const string Event_init_ResLoad = "Event_init_ResLoad";

	////架设游戏服务器
	public const string Event_init_ServiceLv = "Event_init_ServiceLv";

	//显示游戏界面
	public const string Event_init_ShowLv = "Event_init_ShowLv";

	//显示游戏开始按钮
	public const string Event_init_ShowStartBtn = "Event_init_ShowStartBtn";

	
	//告示窗口初始化阶段

	//打开加载成功界面
	public const string Event_CNotice_LoadSuccess_Open = "Event_CNotice_LoadSuccess_Open";


	//加载成功下点击开始
	public const string Event_CNotice_LoadSuccess_StartGame = "Event_CNotice_LoadSuccess_StartGame";

	//加载失败下点击开始
	public const string Event_CNotice_LoadFail_StartGame = "Event_CNotice_LoadFail_StartGame"; 


	
	//打开无网络提示界面点
	public const string Event_CNotice_NoWifi_StartGame = "Event_CNotice_NoWifi_StartGame";



	//引导界面
	public const string Event_CGuideWindow_Start = "Event_CGuideWindow_Start";

	//点击关闭引导界面
	public const string Event_CGuideWindow_Over = "Event_CGuideWindow_Over";



	//好友榜(战绩榜)
	public const string Event_FriendsTopListWindow_Open = "Event_FriendsTopListWindow_Open";

	//查看好友
	public const string Event_FriendsTopListWindow_Friend = "Event_FriendsTopListWindow_Friend";

	//查看总榜
	public const string Event_FriendsTopListWindow_AllTop = "Event_FriendsTopListWindow_AllTop";

	//查看本人位置
	public const string Event_FriendsTopListWindow_Location = "Event_FriendsTopListWindow_Location";

	//再玩一次(战绩榜)
	public const string Event_FriendsTopListWindow_Again = "Event_FriendsTopListWindow_Again";



	//绑定联系人
	public const string Event_BangDingLianXiRen_Start = "Event_BangDingLianXiRen_Start";

	//绑定成功
	public const string Event_BangDingLianXiRen_Sucess = "Event_BangDingLianXiRen_Sucess";



	//绑定新浪
	public const string Event_BangDingXinLang_Start  = "Event_BangDingXinLang_Start";

	//绑定成功
	public const string Event_BangDingXinLang_Sucess = "Event_BangDingXinLang_Sucess";

	//绑定失败
	public const string Event_BangDingXinLang_Fail = "Event_BangDingXinLang_Fail";


	
	//----玩家信息界面----
	//玩家信息界面
	public const string Event_CPlayerInformationMainWindow_Open = "Event_CPlayerInformationMainWindow_Open";

	//玩家信息界面点击神迷
	public const string Event_CPlayerInformationMainWindow_ShenMI = "Event_CPlayerInformationMainWindow_ShenMI";

	//玩家信息界面点击疾雪阵
	public const string Event_CPlayerInformationMainWindow_JiXueZhen = "Event_CPlayerInformationMainWindow_JiXueZhen";

	//玩家信息界面点击暴走炸弹
	public const string Event_CPlayerInformationMainWindow_BaoZouZhaDan = "Event_CPlayerInformationMainWindow_BaoZouZhaDan";

	//玩家信息界面点击抢柴
	public const string Event_CPlayerInformationMainWindow_QiangChai = "Event_CPlayerInformationMainWindow_QiangChai";
	
	//玩家信息界面点击连击
	public const string Event_CPlayerInformationMainWindow_LianJI = "Event_CPlayerInformationMainWindow_LianJI";



	//人物界面
	public const string Event_RoleInfoWoindow_Open = "Event_RoleInfoWoindow_Open";

	//人物界面购买成功
	public const string Event_RoleInfoWoindow_BuyRole_Success = "Event_RoleInfoWoindow_BuyRole_Success";

	//人物界面购买失败
	public const string Event_RoleInfoWoindow_BuyRole_Error = "Event_RoleInfoWoindow_BuyRole_Error";

	//人物界面升级成功
	public const string Event_RoleInfoWoindow_LevelUpRole_Success = "Event_RoleInfoWoindow_LevelUpRole_Success";

	//人物界面升级失败
	public const string Event_RoleInfoWoindow_LevelUpRole_Error = "Event_RoleInfoWoindow_LevelUpRole_Error";



	//载具界面打开
	public const string Event_CarrierWindow_Open = "Event_CarrierWindow_Open";

	//载具界面购买成功
	public const string Event_CarrierWindow_BuyCarrier_Success = "Event_CarrierWindow_BuyCarrier_Success";

	//载具界面购买失败
	public const string Event_CarrierWindow_BuyCarrier_Error = "Event_CarrierWindow_BuyCarrier_Error";

	//载具界面升级成功
	public const string Event_CarrierWindow_LevelUpCarrier_Success = "Event_CarrierWindow_LevelUpCarrier_Success";

	//载具界面升级失败
	public const string Event_CarrierWindow_LevelUpCarrier_Error = "Event_CarrierWindow_LevelUpCarrier_Error";


	//神像界面打开
	public const string Event_CollectionWindow_Open = "Event_CollectionWindow_Open";

	//神像界面选择神像
	public const string Event_CollectionWindow_ChooseGodness = "Event_CollectionWindow_ChooseGodness";




	////商城界面打开
	public const string Event_StoreWindow_Open = "Event_StoreWindow_Open";

	//商城界面进入平台支付页
	public const string Event_StoreWindow_EnterPayPage = "Event_StoreWindow_EnterPayPage";

	//商城->点击人民币充钱
	public const string Event_StoreWindow_RMBBuy = "Event_StoreWindow_RMBBuy";

	//商城界面点击宝石换
	public const string Event_StoreWindow_BaoShiHuan = "Event_StoreWindow_BaoShiHuan";

	//商城界面点击金币换
	public const string Event_StoreWindow_GoldHuan = "Event_StoreWindow_GoldHuan";

	//Bingo界面打开
	public const string Event_OpenBoxWin = "Event_OpenBoxWin";

	//Bingo界面免费开宝箱
	public const string Event_OpenBoxWin_BingoFree = "Event_OpenBoxWin_BingoFree";
	/// <summary>
	/// Paid Bingo box opening, the counterpart to the free-opening event above.
	/// </summary>
	public const string Event_OpenBoxWin_BingoPay = "Event_OpenBoxWin_BingoPay";

	////在玩界面打开
	public const string Event_playingWindow_Open = "Event_playingWindow_Open";

	//神迷使用成功
	public const string Event_playingWindow_UseGodness_Success = "Event_playingWindow_UseGodness_Success";

	//神迷使用失败
	public const string Event_playingWindow_UseGodness_Error = "Event_playingWindow_UseGodness_Error";

	//载具使用成功
	public const string Event_playingWindow_UseCarrier_Success = "Event_playingWindow_UseCarrier_Success";

	//载具使用失败
	public const string Event_playingWindow_UseCarrier_Error = "Event_playingWindow_UseCarrier_Error";

	//爆走炸弹
	public const string Event_playingWindow_UseBaoZou = "Event_playingWindow_UseBaoZou";

	//疾雪阵
	public const string Event_playingWindow_UseJiXueZhen = "Event_playingWindow_UseJiXueZhen";



	////暂停界面
	public const string Event_pausePlayWindowCenter_Open = "Event_pausePlayWindowCenter_Open";

	//暂停界面退出游戏
	public const string Event_pausePlayWindowCenter_ExitGame = "Event_pausePlayWindowCenter_ExitGame";

	//暂停界面继续游戏
	public const string Event_pausePlayWindowCenter_ResumeGame = "Event_pausePlayWindowCenter_ResumeGame";

	////复活界面打开
	public const string Event_WaittingReviveWindow_Open = "Event_WaittingReviveWindow_Open";

	//忆力的复活成功
	public const string Event_WaittingReviveWindow_YiLi_Success = "Event_WaittingReviveWindow_YiLi_Success";

	//忆力的复活失败
	public const string Event_WaittingReviveWindow_YiLi_Error = "Event_WaittingReviveWindow_YiLi_Error";

	//幸运福霍复活成功
	public const string Event_WaittingReviveWindow_FuHuo_Success = "Event_WaittingReviveWindow_FuHuo_Success";
	
	//幸运福霍复活失败
	public const string Event_WaittingReviveWindow_FuHuo_Error = "Event_WaittingReviveWindow_FuHuo_Error";


	///结算信息界面


	//结算界面打开
	public const string Event_GameOverWindow_Open = "Event_GameOverWindow_Open";

	//结算新浪微博分享
	public const string Event_GameOverWindow_XinLangShare = "Event_GameOverWindow_XinLangShare";

	//结算微信朋友圈分享
	public const string Event_GameOverWindow_WeiXinShare = "Event_GameOverWindow_WeiXinShare";

	//结算自动分享
	public const string Event_GameOverWindow_AutoShare = "Event_GameOverWindow_AutoShare";
	////内页新手引导
	
	//第一部分的常规case
	public const string Event_Guide_NT_1 = "Event_Guide_NT1";

	//第二部分的常规case
	public const string Event_Guide_NT_2 = "Event_Guide_NT2";

	//第三部分的常规case
	public const string Event_Guide_NT_3 = "Event_Guide_NT3";

	//第四部分的常规case
	public const string Event_Guide_NT_4 = "Event_Guide_NT4";

	//第五部分的常规case
	public const string Event_Guide_NT_5 = "Event_Guide_NT5";
	
	//第六部分的常规case
	public const string Event_Guide_NT_6 = "Event_Guide_NT6";
	
	//第七部分的常规case
	public const string Event_Guide_NT_7 = "Event_Guide_NT7";
	
	//第八部分的常规case
	public const string Event_Guide_NT_8 = "Event_Guide_NT8";
	
	//第九部分的常规case
	public const string Event_Guide_NT_9 = "Event_Guide_NT9";
	
	//第十部分的常规case
	public const string Event_Guide_NT_10 = "Event_Guide_NT10";

	//第十一部分的常规case
	public const string Event_Guide_NT_11 = "Event_Guide_NT11";

	//第12部分的常规case
	public const string Event_Guide_NT_12 = "Event_Guide_NT12";

	//第13部分的常规case
	public const string Event_Guide_NT_13 = "Event_Guide_NT13";

	//第14部分的常规case
	public const string Event_Guide_NT_14 = "Event_Guide_NT14";

	//第15部分的常规case
	public const string Event_Guide_NT_15 = "Event_Guide_NT15";

	//第16部分的常规case
	public const string Event_Guide_NT_16 = "Event_Guide_NT16";

	//第17部分的常规case
	public const string Event_Guide_NT_17 = "Event_Guide_NT17";

	//第18部分的常规case
	public const string Event_Guide_NT_18 = "Event_Guide_NT18";


	//进程异常
	public const string event_errorLog = "event_errorLog";

	//没有结束游戏就奔溃了
	public const string Event_Bug_GameOverFail = "Event_Bug_GameOverFail";

	//===========================================================================================
	
	//Appstore充值,步骤1
	public const string Event_AppStore_ChargeStep1 = "AppStore_ChargeStep1";
	
	//Appstore充值,步骤2
	public const string Event_AppStore_ChargeStep2 = "AppStore_ChargeStep2";
	
	
	//Appstore充值,步骤3
	public const string Event_AppStore_ChargeStep3 = "AppStore_ChargeStep3";
	
	//Appstore充值失败
	public const string Event_AppStore_ChargeFail = "AppStore_ChargeFail";
	
	

}
