/*
 * Lists every window identifier that is passed to CWindowManager (EnableWindow, DisableWindow,
 * GetWindow) and to each window's OnCreateWindow and OnDisableWindow. The other scripts name a
 * window only through these members: for example, the settings window disables Win_Setting and
 * enables Win_FriendTopList, and a mission row opens Win_RewardResult.
 */
using UnityEngine;

/// <summary>
/// Members take implicit sequential values starting at 0. Inserting or reordering a member changes
/// the number of every member after it, which matters wherever the numeric value is stored or
/// compared.
/// </summary>
public enum ENUMWINDOWID{
    Win_ManagerWindow,
    Win_LoginWindow,
    Win_MainWindow,
    Win_PlayerInfoMain,
    Win_CurStageInfoMid,
    Win_StarTarg,
    Win_Setting,                            //设置
    /// <summary>
    /// The manager fetches this window and casts it to CPlayerInfoMainWindow to reach its mission
    /// panel. Another window type registered here would make that cast yield null.
    /// </summary>
    Win_Message,                           //messageWindow
    Win_ChooseMap,                   // choose map
    Win_StepData,                    //步数数据面板
    Win_ChooseLevelMode,//选择关卡EasyHardScene
    Win_ModifyHeadPic,         //修改头像
    Win_ChooseLevel,// choose level. It depend on Win_ChooseMap.
    Win_TopRight,
    Win_Task,        //任务
    Win_RuleDes,
    Win_TopList,
    Win_StartTask,//开场任务
    Win_SelectPlayThings,//选择所需道具
    Win_BuyThings,//道具商店
    Win_CallBack,           //召回
    Win_MileList,           //里程音表
    Win_ReplacementAction,  //更换小猪动作
    Win_ClientNotice,//客户端公告
    Win_ServerNotice,//预留界面
    Win_ExchangeGoodPanel,//兑换面板
    Win_FriendTopList,      //好友排行
    Win_PurchaseWindow,     //购买界面 可以自主注入
    Win_RewardResult,       //任务完成领取奖励界面
    Win_ExchangeResult,     //兑换物品之后的结果列表
    Win_ListInfoPanel,      //好友排行榜中的排行榜的主面板
    Win_ListAwardPanel,     //排行榜中的奖励条目显示
    Win_ListFriendPanel,     //排行榜中的好友条目显示
    Win_Cloth,
    Win_None,
    Win_Store,
    Win_HuoDong,
    Win_GameOver,
    Win_TopLeft,
    Win_RoleBottomWindow,
    Win_TeQuan,
    Win_RemindRate,
    Win_Running,
    Win_Everyday,
    Win_ErrorAlert,
    win_PrivateTalking,
    Win_TopScoreShowWindow,
    Win_Talking,
    Win_StoreItemWindow,
    Win_Notice,
    Win_LastWeekTopList,
    Win_JustBuy_MsgPay,
    Win_GoodLuck,
    Win_VIPReward,
    Win_TaskCompleted,
    Win_RemindPP,
    Win_Prompt,
    Win_MissionInfoList,
    Win_JustBuy,
    Win_GuideWindowItem,
    Win_GuideWindow,
    Win_GuideReward,
    Win_GuideEntry,
    Win_Celebrate,
    Win_BuyChoose,
    Win_BeforeStart,        //主界面底栏(CBeforeStartWindow)
    Win_LevelStory,
    Win_PausePlayCenter,
    Win_PausePlayLeft,
    Win_ResumePlay,
    Win_WaittingRevive,
    Win_SubmitScore,
    Win_GuideSkip,

}
