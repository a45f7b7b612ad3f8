/*
 * Drives scene startup. Start initialises the Android bridge with the subclass's activity name and
 * passes it the player ID through "setSN". If the network is reachable, Start runs doBeforeLoad,
 * starts the gameStart coroutine, hooks exception reporting and clears picture caches on mobile
 * data; otherwise it calls onOffLine. gameStart sets the assetsLoader callbacks and then starts
 * the check-and-load with the subclass's Vo_AssetsCheck. When loading completes, the string map is
 * built from the bundle, then initSerivces runs, and initShowLv follows only once the service
 * callback fires.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// Peldevio gameDoor模板。<br/>
/// 
/// 功能： - service 初始化 <br/>
///    StrLoader - 字符初始化器 <br/>
///    资源加载<br/>
///    进度条事件注册<br/>
/// </summary>
public abstract class GameDoorTemplate : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before gameStart runs, because initAssetLoaderEvts sets its callbacks
    /// without a null check.
    /// </summary>
    public AssetsLoader assetsLoader;

    /// <summary>
    /// 不用管
    /// 一般用来跳过异常上报。
    /// </summary>
    public static bool isEditor = false;

    public bool isDebug = false;

    // Use this for initialization
    void Start()
    {
        //Init Android
        AndriodFunc.init(getActivityFullName());
        AndriodFunc.call("setSN", getPlayerID());

        //判断是否有网
        if (this.isOnline())
        {
            Logcat.LogTag("GameDoorTemplate", "isOnline");
            doBeforeLoad();

            //加载资源
            StartCoroutine(this.gameStart());

            // isEditor is static, so setting it to true skips exception reporting for every
            // instance.
            if (!isEditor)
            {
                Application.RegisterLogCallback(ProcessExceptionReport);
            }

            //2G，3G，4G网络下清空图片缓存文件夹
            if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                // Caches are cleared only on a carrier data network; on a local network they are
                // kept.
                PicDler.clearCaches();
            }
        }
        else
        {
            onOffLine();
        }



    }

    /// <summary>
    /// 是否能联网
    /// </summary>
    /// <returns></returns>
    public virtual bool isOnline()
    {
        // Any reachability other than NotReachable counts as online. The method is virtual, so
        // subclasses can change this test.
        return Application.internetReachability != NetworkReachability.NotReachable;//断网
    }

    private void ProcessExceptionReport(string condition, string stackTrace, LogType type)
    {
        // Only LogType.Exception is reported; errors, warnings and asserts are ignored. The
        // message and stack trace are joined with a newline.
        if (type == LogType.Exception)
        {
            Analysisor.sendEvt(Evts.event_errorLog, condition + "\n" + stackTrace);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    protected abstract void initSerivces(AssetBundleRes assetBundle, OnSerivceInitDone onDone);

    public delegate void OnSerivceInitDone(AssetBundleRes assetBundle,Service service);
    /// <summary>
    /// 初始化展示界面信息,细节不在这方法
    /// </summary>
    protected abstract void initShowLv(AssetBundleRes assetBundle);

    /// <summary>
    /// 加载资源前处理的事件
    /// </summary>
    protected abstract void doBeforeLoad();

    /// <summary>
    /// 断网处理
    /// </summary>
    protected abstract void onOffLine();

    /// <summary>
    /// 游戏初始化 -- 注册资源加载事件并开始加载资源
    /// </summary>
    /// <returns></returns>
    protected virtual IEnumerator gameStart()
    {
        // Waits one frame before wiring the loader callbacks, and again after.
        yield return null;

        initAssetLoaderEvts();

        yield return null;
    }

    protected abstract Vo_AssetsCheck getAssetsCheckVo();

    protected void initAssetLoaderEvts()
    {
        //加载完成
        assetsLoader.onLoadDone = (AssetBundleRes assetBundle) =>
        {
            onAssetsLoadDone(assetBundle);
        };
        //进度显示
        assetsLoader.onLoading = (WWW www) =>
        {
        };

        //加载出错
        assetsLoader.onLoadError = (String message) =>
        {
        };

        // Loading starts only after all three callbacks are set, so completion reaches
        // onAssetsLoadDone.
        Vo_AssetsCheck vo = this.getAssetsCheckVo();
        assetsLoader.checkAndLoadFromNet(vo);
    }

    private void onAssetsLoadDone(AssetBundleRes assetBundle)
    {
        // The string map is built first, ahead of service init and the show level.
        StrLoader.initStringMap(assetBundle);

        // The lambda ignores its own arguments and passes the outer assetBundle to initShowLv.
        initSerivces(assetBundle, (AssetBundleRes assetBundleRes,Service service) => {
            this.initShowLv(assetBundle);
        });
    }

    protected abstract string getActivityFullName();

    protected abstract string getPlayerID();
}
