/*
 * Boots the game by overriding the hooks of GameDoorTemplate. Awake prepares the screen table and
 * shows the loading window. gameStart preloads prefabs, activates the UI children and starts asset
 * loading. initSerivces loads strings and configuration, then a coroutine builds the configuration
 * factories, the service units that share one ServiceArchive, the daily reward data and the payer.
 * That coroutine also fills a new player's owned lists, sets the server URLs and hands the service
 * to onDone. initShowLv builds the pools and the player over later frames and sets
 * CLoadingWindow.isLoadDone, which gameStart cleared, once everything is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using PDHelper;

/// <summary>
/// Game door.引导GAME加载所需的各资料服务.
/// </summary>
public class GameDoor : GameDoorTemplate
{
    /// <summary>
    /// Camera whose direct children gameStart activates, one child per frame.
    /// </summary>
    public Camera uiCamera;

    /// <summary>
    /// 引用游戏.
    /// </summary>
	public CGame m_Game;

	/// <summary>
	/// Made active in Awake so the loading window is visible for the whole boot.
	/// </summary>
	public CLoadingWindow clw;


	/// <summary>
	/// Activated in Awake and deactivated again in initShowLv, so its contents are active only
	/// while loading.
	/// </summary>
	public Transform itemPrefabs;
    public UIRoot uiRoot;
	/// <summary>
	/// 初始方法.
	/// </summary>
	private void Awake ()
	{
        // Fills the screen parameter table at the very start, so later getParamK lookups find its
        // entries.
        ScreenUtil.initParamK();
        clw.gameObject.SetActive(true);
        itemPrefabs.gameObject.SetActive(true);
	}

    /// <summary>
    /// Shared payer. It stays null until initPayer runs in the service coroutine, and initShowLv
    /// calls tryPayAtStart on it.
    /// </summary>
    public static Payer_Android payer = null;

    public static void initPayer()
    {
        // Repeated calls keep the first instance instead of building another.
        if (payer == null)
        {
            payer = new Payer_Android("PNM_");
        }
    }

   

    //游戏开始.
    override protected IEnumerator gameStart()
    {

        Analysisor.sendEvt("Event_init_GameStart");

        //提早放资源。。。。
        CModelManager.loadObjs = Resources.LoadAll("Prefabs/GamePrefabs");
        // The prefabs loaded into CModelManager.loadObjs just above are available before any UI
        // child is activated.
        yield return null;

		//设定是否完成读取动画的标识为 false.
		CLoadingWindow.isLoadDone = false;


        // The child count is read once before the loop. Each child is activated only after a
        // yield, so ten children spread their activation over ten frames.
        int count = uiCamera.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            GameObject _gObj = uiCamera.transform.GetChild(i).gameObject;

            yield return null;
            _gObj.SetActive(true);
            
        }

        // The first game state and the loading progress are set up only after all UI children are
        // active.
        m_Game.InitFirstState();
		CLoadingWindow.Instance.initProgress();

		yield return null;



        

        //开始加载资源.各类服务
		initAssetLoaderEvts();
		yield return null;
    }

    /// <summary>
    /// Raises the serivces done event.服务初始化完毕.
    /// </summary>
    protected override void initSerivces(AssetBundleRes assetBundle, OnSerivceInitDone onDone)
    {

        Analysisor.sendEvt("Event_init_ResLoad");

        // Strings and the core service are set up synchronously, before the coroutine's first step
        // reads Service.instance.
        StrLoader.initStringMap(assetBundle);
        Service.init(assetBundle);


        // onDone is called only at the very end of the coroutine. Callers must therefore wait for
        // that callback, not for this method to return.
        StartCoroutine(iniServiceIE(assetBundle, onDone));
    }

    private IEnumerator iniServiceIE(AssetBundleRes assetBundle, OnSerivceInitDone onDone)
    {
        Service service = Service.instance;

        // Configuration factories are built from the same asset bundle in a fixed order, each in
        // its own frame, so no single frame carries all the parsing.
        Factory_ConstLoad.creatInstance(assetBundle);
        yield return null;

        Factory_Item.creatInstance(assetBundle);
        yield return null;

        Factory_UIData.creatInstance(assetBundle);
        yield return null;

        Factory_Role.creatInstance(assetBundle);
        yield return null;

        Factory_Vehicles.creatInstance(assetBundle);

        yield return null;

        Factory_Obstacle.creatInstance(assetBundle);
        yield return null;

        // Road configuration is built as a 1_21 step followed by separate steps 1 to 21, each with
        // its own frame.
        Factory_Road.creatInstance1_21(assetBundle);
        yield return null;

        Factory_Road.creatInstance_1(assetBundle);
        yield return null;

        Factory_Road.creatInstance_2(assetBundle);
        yield return null;

        Factory_Road.creatInstance_3(assetBundle);
        yield return null;

        Factory_Road.creatInstance_4(assetBundle);
        yield return null;

        Factory_Road.creatInstance_5(assetBundle);
        yield return null;

        Factory_Road.creatInstance_6(assetBundle);
        yield return null;

        Factory_Road.creatInstance_7(assetBundle);
        yield return null;

        Factory_Road.creatInstance_8(assetBundle);
        yield return null;

        Factory_Road.creatInstance_9(assetBundle);
        yield return null;

        Factory_Road.creatInstance_10(assetBundle);
        yield return null;

        Factory_Road.creatInstance_11(assetBundle);
        yield return null;

        Factory_Road.creatInstance_12(assetBundle);
        yield return null;

        Factory_Road.creatInstance_13(assetBundle);
        yield return null;

        Factory_Road.creatInstance_14(assetBundle);
        yield return null;

        Factory_Road.creatInstance_15(assetBundle);
        yield return null;

        Factory_Road.creatInstance_16(assetBundle);
        yield return null;

        Factory_Road.creatInstance_17(assetBundle);
        yield return null;

        Factory_Road.creatInstance_18(assetBundle);
        yield return null;

        Factory_Road.creatInstance_19(assetBundle);
        yield return null;

        Factory_Road.creatInstance_20(assetBundle);
        yield return null;

        Factory_Road.creatInstance_21(assetBundle);

        yield return null;

        Factory_Pay.creatInstance(assetBundle);
        yield return null;

        Factory_Trigger.creatInstance(assetBundle);
        yield return null;
        
        Factory_Lottery.creatInstance(assetBundle);
        yield return null;

        Factory_LevelConfig.creatInstance(assetBundle);
        yield return null;

        Factory_Goddess.creatInstance(assetBundle);
        yield return null;

        Factory_TString.creatInstance(assetBundle);
        yield return null;


        Factory_TTReward.creatInstance(assetBundle);
        yield return null;

        Factory_TurnTableP.creatInstance(assetBundle);
        yield return null;

        Factory_Stage.creatInstance(assetBundle);
        yield return null;

        Factory_TaskN.creatInstance(assetBundle);
        yield return null;

        Factory_NoviceTrigger.creatInstance(assetBundle);
        yield return null;

        Factory_Resurrection.creatInstance(assetBundle);
        yield return null;

        Factory_SocialRewards.creatInstance(assetBundle);
        yield return null;

        Factory_ScoreReward.creatInstance(assetBundle);
        yield return null;

        Factory_RoadSpeed.creatInstance(assetBundle);
        yield return null;

        Factory_ShareReward.creatInstance(assetBundle);
        yield return null;

        Factory_NoviceReward.creatInstance(assetBundle);
        yield return null;

        Factory_Activity.creatInstance(assetBundle);
        yield return null;

        Factory_ChestReward.creatInstance(assetBundle);
        yield return null;

        Factory_FirstChargeReward.creatInstance(assetBundle);
        yield return null;

        Factory_GoddessChest.creatInstance(assetBundle);
        yield return null;

        Factory_StageNovice.creatInstance(assetBundle);
        yield return null;

        Factory_StartGameProps.creatInstance(assetBundle);
        yield return null;
        Factory_VIPReward.creatInstance(assetBundle);

        yield return null;
        // One ServiceArchive instance is created and passed to each service unit constructor
        // below, so all of them share it.
        service.serviceArchive = new ServiceArchive();
        ServiceArchive sa = service.serviceArchive;
        yield return null;

        service.su_player = new ServiceUnit_Player(sa);
        yield return null;

        service.su_role = new ServiceUnit_Role(sa);
        yield return null;

        service.su_vehicle = new ServiceUnit_Vehicle(sa);
        yield return null;

        service.su_stage = new ServiceUnit_Stage(sa);
        yield return null;

        service.su_item = new ServiceUnit_Item(sa);
        yield return null;

        service.su_temData = new ServiceUnit_TemData(sa);
        yield return null;

        service.su_turnTable = new ServiceUnit_TurnTable(sa);
        yield return null;

        service.su_goddess = new ServiceUnit_Goddess(sa);
        yield return null;
        //实例化不要生成文件部分。

        service.su_sgd = new ServiceUnit_SGData(sa);
        yield return null;

        // Daily task data is read here because su_taskN, built next, takes it as its second
        // argument.
        service.dailyTaskN = new Daily_TaskN();
        service.dailyTaskN.readDefault(assetBundle);
        yield return null;

        service.su_taskN = new ServiceUnit_TaskN(sa, service.dailyTaskN);
        yield return null;

        service.su_noviceTrigger = new ServiceUnit_NoviceTrigger(sa);
        yield return null;

        service.su_resurrection = new ServiceUnit_Resurrection(sa);
        yield return null;

        service.su_socialReward = new SreviceUnit_SocialReward(sa);
        yield return null;

        service.su_road = new ServiceUnit_Road(sa);
        yield return null;

        service.su_roadSpeed = new ServiceUnit_RoadSpeed(sa);
        yield return null;

        service.su_shareReward = new ServiceUnit_ShareReward(sa);
        yield return null;

        service.su_noviceReward = new ServiceUnit_NoviceReward(sa);
        yield return null;

        service.su_Activity = new ServiceUnit_Activity(sa);
        yield return null;

        service.su_startGameProps = new ServiceUnit_StartGameProps(sa);
        yield return null;

        service.su_pay = new ServiceUnit_Pay(sa);
        yield return null;

        // new 每日领取
        service.dailyAwards = new DailyAwards4Local();
        // Each daily table below is created and filled from the asset bundle with readDefault
        // before the next step starts.
        service.dailyAwards.readDefault(assetBundle);
        yield return null;

        // share 每日领取奖励
        service.dailyShare = new Daily_Share();
        service.dailyShare.readDefault(assetBundle);
        yield return null;

        // 邀请好友获取奖励
        service.dailyRewardF = new Daily_Reward_Friends();
        service.dailyRewardF.readDefault(assetBundle);
        yield return null;

        // VIP奖励
        service.dailyVIPReward = new Daily_VIP_Reward();
        service.dailyVIPReward.readDefault(assetBundle);

        yield return null;

        service.dailyLR4ACT4 = new Daily_Login_Reward4ACT_4();
        service.dailyLR4ACT4.readDefault(assetBundle);

        yield return null;

        // The payer is created here, late in the coroutine. initShowLv uses it, so it must run
        // after this point.
        initPayer();
        
        // A negative recentlySaveTime selects first-time setup: owned stages, roles, vehicles,
        // items, UGs and tasks are filled in and the player is saved. Any other value keeps the
        // lists as loaded.
        Vo_Player voPlayer = sa.getPayer();
        if (voPlayer.recentlySaveTime < 0)
        {
            // 存档结构中初始化道具信息等列表
            service.initOwnStages(voPlayer);
            yield return null;

            service.initOwnRoles(voPlayer);
            yield return null;

            service.initOwnVehicles(voPlayer);
            yield return null;

            service.initOwnItems(voPlayer);
            yield return null;

            service.initOwnUGs(voPlayer);
            yield return null;

            service.initOwnTaskNs(voPlayer);
            yield return null;

            // Saving comes last in that branch, after every owned list has been filled.
            service.p_savePlayer();
            yield return null;
        }

        yield return null;

        //输入url.
        if (!isEditor)
        {
            // isEditor picks the address set. Outside the editor, URLs come from the server
            // address reported by the Android side. In the editor, fixed test addresses are used.
            urls_Release();
        }
        else
        {
            urls_Debug();
        }

        Service.instance.da_sign();

        

        Logcat.Log("[初始化]数理逻辑成功.....");

        Analysisor.sendEvt("Event_init_ServiceLv");

        // The final yield gives the onDone call, which passes back the bundle and the built
        // service, a frame of its own.
        yield return null;
        
        //初始化 创建服务资料完成.
        onDone(assetBundle, service);
        //通知回主线程。
    }

    /// <summary>
    /// Raises the show lv done event.显示层初始化成功后的回调.
    /// </summary>
    protected override void initShowLv(AssetBundleRes assetBundle)
    {
        // StartCoroutine runs initShowLvIE only up to its first yield. CModelManager.instance.Init
        // therefore runs now, while the pools, the player and isLoadDone follow in later frames.
        // The rest of this method runs in this frame, before any of them.
        StartCoroutine( initShowLvIE(assetBundle));  //放弃多线程了，不好玩。号称，不好玩，别游戏了。

        SoundEffectManager.instance.loadSounds("Sounds", "P_");
        SoundManager.PlayMusic("P_loading");
        SoundManager.setSoundEffectOpenState();

        Logcat.Log("[初始化]表现层成功.....");
        Analysisor.sendEvt("Event_init_ShowLv");

        NotifycaitonLoader.instance.loadFromServer();

        // Hides the container that Awake activated.
        itemPrefabs.gameObject.SetActive(false);
        
        // payer must already exist from initPayer in the service coroutine; until then it is null.
        payer.tryPayAtStart();

    }

    private IEnumerator initShowLvIE(AssetBundleRes assetBundle)
    {
        // The model manager and the obstacle and road-block containers are set up before any
        // object pool is filled.
        CModelManager.instance.Init();
        yield return null;

        CObstacleFactoryManager.instance.InitObstacleContainer();
        yield return null;

        CRoadBlockManager.instance.InitRoadBlockContainer();
        yield return null;

        // Pools are initialized in a fixed numbered order, one per frame.
        CGOPool.instance.init_1_CS();
        yield return null;
        
        
        CGOPool.instance.init_2_CityR();
        yield return null;

        CGOPool.instance.init_3_YD();
        yield return null;

        CGOPool.instance.init_4_JZ();
        yield return null;

        CGOPool.instance.init_5_DJ();
        yield return null;

        CGOPool.instance.init_6_CountryR();
        yield return null;

        CGOPool.instance.init_7_LZ();
        yield return null;

        //初始化角色
		CPlayer.Instance.Initialize();
        yield return null;
        


        // The road controller starts only after the player has been initialized.
        CGame.instance.m_RoadController.Run();

        // isLoadDone, cleared in gameStart, is set only after the road controller has started, at
        // the end of this coroutine.
        yield return null;
        //设定读取完成.
        CLoadingWindow.isLoadDone = true;

        yield return null;
    }

    override protected void doBeforeLoad()
    {
        
    }

    override protected Vo_AssetsCheck getAssetsCheckVo() 
    {
        Vo_AssetsCheck ac = null;
        // The private overload ignores the null it is given and always builds a new check object.
        ac = getAssetsCheckVo(ac);

        return ac;
    }

    protected override string getActivityFullName()
    {
        return "com.rallezo.fknpk.UnityPlayerNativeActivity";
    }

    protected override string getPlayerID()
    {
        // The device's unique identifier serves as the player ID.
        return SystemInfo.deviceUniqueIdentifier;
    }

    protected override void onOffLine()
    {
        // When offline, connection checking is handed to the Android side through detectConnected.
        AndriodFunc.call("detectConnected");
    }


    public string getServerIPAndPort()
    {
        return AndriodFunc.call<string>("getServerIP");
    }

    public string getResServiceUrl()
    {
        // The resource service base and the version code, both from the Android side, are joined
        // with no separator. The resource URLs therefore depend on the installed version code.
        return AndriodFunc.call<string>("getResService") + AndriodFunc.call<string>("getVerCode");
    }

    #region 初始化链接

    /// <summary>
    /// 释出流程.
    /// </summary>
    private void urls_Release()
    {
        Top_Loader<Vo_TopData>.instance.Url_Submit = "http://" + getServerIPAndPort() + "/sdk_server/Top_Submit.action";
        Top_Loader<Vo_TopData>.instance.Url_GetTopInfo = "http://" + getServerIPAndPort() + "/sdk_server/Top_GetTopInfo.action";
        Top_Loader<Vo_TopData>.instance.Url_GetAimInfo = "http://" + getServerIPAndPort() + "/sdk_server/Top_GetHistoryRecord.action";
        Top_Loader<Vo_TopData>.instance.Url_LoadOnlineNum = "http://" + getServerIPAndPort() + "/sdk_server/Top_GetOnlineNum.action?topId={0}";
        Top_Loader<Vo_TopData>.instance.Url_RequestFrendsNum = "http://" + getServerIPAndPort() + "/sdk_server/Top_FriendsNum.action?playerId={0}";
        Top_Loader<Vo_TopData>.instance.Url_RequestSecurityCode = "http://" + getServerIPAndPort() + "/sdk_server/Award_getRequestCode.action";
        Top_Loader<Vo_TopData>.instance.Url_SendPhoneCode = "http://" + getServerIPAndPort() + "/sdk_server/Award_recevePhonNum.action?code={0}&photoNum={1}";
        Top_Loader<Vo_TopData>.instance.Url_RequestLuckNames = "http://" + getServerIPAndPort() + "/sdk_server/Top_RandomName.action?count={0}&sn={1}";
        
        // The bulletin uses the resource service URL, not the server address.
        BulletinLoader.instance.Url_Bulletin = "http://" + getResServiceUrl() + "/bulletin.txt";
        NotifycaitonLoader.instance.Url_Notifycaiton = "http://" + getServerIPAndPort() + "/pnm/android/notifycation.txt";

        Talk_Loader<Vo_TalkData>.instance.Url_GetTalkAllInfo = "http://" + getServerIPAndPort() + "/sdk_server/PublicChatOnlyGetMess.action";
        Talk_Loader<Vo_TalkData>.instance.Url_SendTalkAllInfo = "http://" + getServerIPAndPort() + "/sdk_server/PublicChatSendMessage.action";

        Talk_Loader<Vo_TalkData>.instance.Url_GetTalkOne_ToMe_Info = "http://" + getServerIPAndPort() + "/sdk_server/PrivateChatgetBoardList.action";
        Talk_Loader<Vo_TalkData>.instance.Url_GetTalkOne_SendToOther_Info = "http://" + getServerIPAndPort() + "/sdk_server/PrivateChatSendMessage.action";
        Talk_Loader<Vo_TalkData>.instance.Url_GetPrivateTalk_onePeoper_Info = "http://" + getServerIPAndPort() + "/sdk_server/PriveteMessDetailsDirect.action";
    }

    /// <summary>
    /// 调试流程.
    /// </summary>
    private void urls_Debug()
    {
		// Fixed test addresses replace the Android-side lookups in this set.
		Top_Loader<Vo_TopData>.instance.Url_Submit = "http://192.168.188.54:8888/sdk_server/Top_Submit.action";
		Top_Loader<Vo_TopData>.instance.Url_GetTopInfo = "http://192.168.188.54:8888/sdk_server/Top_GetTopInfo.action";
		Top_Loader<Vo_TopData>.instance.Url_GetAimInfo = "http://192.168.188.54:8888/sdk_server/Top_GetHistoryRecord.action";
		Top_Loader<Vo_TopData>.instance.Url_LoadOnlineNum = "http://192.168.188.54:8888/sdk_server/Top_GetOnlineNum.action?topId={0}";
		Top_Loader<Vo_TopData>.instance.Url_RequestFrendsNum = "http://192.168.188.54:8888/sdk_server/Top_FriendsNum.action?playerId={0}";
		Top_Loader<Vo_TopData>.instance.Url_RequestSecurityCode = "http://192.168.188.54:8888/sdk_server/Award_getRequestCode.action";
		Top_Loader<Vo_TopData>.instance.Url_SendPhoneCode = "http://192.168.188.54:8888/sdk_server/Award_recevePhonNum.action?code={0}&photoNum={1}";
		Top_Loader<Vo_TopData>.instance.Url_RequestLuckNames = "http://192.168.188.54:8888/sdk_server/Top_RandomName.action?count={0}&sn={1}";

        BulletinLoader.instance.Url_Bulletin = "http://203.0.113.30:8099/pnm/ios/1000/bulletin.txt";
        NotifycaitonLoader.instance.Url_Notifycaiton = "http://203.0.113.30:8099/pnm/android/notifycation.txt";

        Talk_Loader<Vo_TalkData>.instance.Url_GetTalkAllInfo = "http://192.168.188.54:8888/sdk_server/PublicChatOnlyGetMess.action";
        Talk_Loader<Vo_TalkData>.instance.Url_SendTalkAllInfo = "http://192.168.188.54:8888/sdk_server/PublicChatSendMessage.action";

        Talk_Loader<Vo_TalkData>.instance.Url_GetTalkOne_ToMe_Info = "http://192.168.188.54:8888/sdk_server/PrivateChatgetBoardList.action";
        Talk_Loader<Vo_TalkData>.instance.Url_GetTalkOne_SendToOther_Info = "http://192.168.188.54:8888/sdk_server/PrivateChatSendMessage.action";
        Talk_Loader<Vo_TalkData>.instance.Url_GetPrivateTalk_onePeoper_Info = "http://192.168.188.54:8888/sdk_server/PriveteMessDetailsDirect.action";

    }

    private Vo_AssetsCheck getAssetsCheckVo(Vo_AssetsCheck ac)
    {
        // Release checking applies only outside the editor in a non-debug build. Editor runs and
        // debug builds use the fixed test server.
        if (!isEditor && !Logcat.isDebugBuild)
        {
            // The version file URL carries the current UTC time as the r parameter, so each check
            // requests a distinct URL.
            ac = new Vo_AssetsCheck("http://" + getResServiceUrl() + "/Res.unity3d", "http://" + getResServiceUrl() + "/ResVer.txt?r=" + TimeGeter.getUTCLongNow()); 
        }
        else
        {
            ac = new Vo_AssetsCheck("http://192.168.188.105:8088/resUpdate_pnm_android/Res.unity3d", "http://192.168.188.105:8088/resUpdate_pnm_android/ResVer.txt?r=" + TimeGeter.getUTCLongNow());
        }

        return ac;
    }


    

    

    #endregion
}
