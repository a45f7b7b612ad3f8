/*
 * Loading screen. A coroutine advances a progress bar until the static isLoadDone turns true, then
 * fills localized text, hides the bar and starts the game. startGame sends new players to the
 * guide window and everyone else to the BeforeStart state. loadBulletin may show a forced notice
 * first. Start registers the static Instance that hideLoadingWindow uses.
 */
using UnityEngine;
using System.Collections;

public class CLoadingWindow : MonoBehaviour
{
	public UISlider progressBar;
	public GameObject m_startBtn;
	public Transform m_light;
    /// <summary>
    /// Static, so the loop can be ended from any code; nothing here resets it.
    /// </summary>
    public static bool isLoadDone = false;
	private  void Start()
	{
		// hideLoadingWindow depends on this, so it must not be called before Start has run.
		Instance = this;
		progressBar.sliderValue = 0;
		UIEventListener.Get (m_startBtn).onClick = OnStartBtnClick;
			Analysisor.sendEvt("Event_LoadingWindow_Open");
		
	}
	public void initProgress()
	{
		StartCoroutine(ieProgress());
	}

	IEnumerator ieProgress()
	{

		progressBar.sliderValue = 0;
		// 1000 steps give the bar a resolution of 0.001, finer than the 0.004 increment.
		progressBar.numberOfSteps = 1000;
		while (!isLoadDone)
		{
			// 0.004 every 0.01 s needs 250 steps, at least 2.5 s, to reach 1.0, but the loop ends
			// only on isLoadDone, not on the bar's value.
			float delta = 0.004f;
			float tem = progressBar.sliderValue + delta;
			
			progressBar.sliderValue += delta;
			
			yield return new WaitForSeconds(0.01f);
		}

        //进度条走到1.0
        progressBar.sliderValue = 1f;
        yield return new WaitForSeconds(0.3f);

        Beh_FillText4NGUI_Local bf = GetComponent<Beh_FillText4NGUI_Local>();
        
		// Adds a Beh_FillText4NGUI_Local with autoCheck off when none exists, and otherwise tells
		// the existing one to fill its text now.
		if (bf == null) {
			gameObject.AddComponent<Beh_FillText4NGUI_Local> ().autoCheck = false;	
		} else {
			bf.fillTextNow();
				
		}

		progressBar.gameObject.SetActive (false);

		Analysisor.sendEvt("Event_init_ShowStartBtn");
		yield return new WaitForSeconds(1f);
		// Enabled with a null sender.
		CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopLeft, null);
        
		startGame();
		
	}

	private void ShowTipBtn(){

		
		Beh_FillText4NGUI_Local bf = GetComponent<Beh_FillText4NGUI_Local>();
		if (bf == null) {
			gameObject.AddComponent<Beh_FillText4NGUI_Local> ().autoCheck = false;	
		} else {
			bf.fillTextNow();			
		}
		
	}

    private void OnStartBtnClick(GameObject go)
    {
        startGame();
    }

    public void startGame()
    {
        Vo_PlayerInfo _pVo = Service.instance.p_getPlayerInfo().voPlayerInfo;
        // novice() decides between the guide entry window and the normal start.
        if (_pVo.novice())
        {
			
            CWindowManager.EnableWindow(ENUMWINDOWID.Win_GuideEntry,gameObject);
        }
        else
        {
            startGame_Action();
        }
        // Runs on both branches, after the next window or state has been requested.
        Resources.UnloadUnusedAssets();

    }
	private void startGame_Action()
	{
		CGame.instance.ChangeGameState(EnumGameState.BeforeStart,gameObject);
        
	}

	public static void hideLoadingWindow()
	{
		Instance.gameObject.SetActive (false);
	}

	public static CLoadingWindow Instance;
	
    public void loadBulletin()
    {
        // Bulletins are fetched only on a local-area connection; any other reachability starts the
        // game directly.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            BulletinLoader.instance.stopLoad();
            BulletinLoader.instance.load(delegate(System.Collections.Generic.List<Vo_Bulletin> data, bool isForce)
            {
                // Only a non-empty forced bulletin list interrupts the start, hiding this window
                // in favour of the notice window; any other result starts the game.
                if (data != null && data.Count > 0 && isForce)
                {
                    Analysisor.sendEvt("Event_CNotice_LoadSuccess_Open");

                    gameObject.SetActive(false);

                    CNoticeWindow noticeWindow = (CNoticeWindow)CWindowManager.EnableWindow(ENUMWINDOWID.Win_Notice, gameObject);
                    noticeWindow.initData(data);
                    CWindowManager.EnableWindow(ENUMWINDOWID.Win_TopLeft, gameObject);
                    
                    BulletinLoader.instance.forceShow();
                }
                else
                {
                    startGame_Action();
                    BulletinLoader.instance.stopLoad();
                    
                }
            }, delegate()
            {
                Analysisor.sendEvt("Event_CNotice_LoadFail_StartGame");

                // A load failure also starts the game, so a failed fetch does not hold up the
                // start.
                startGame_Action();
                Logcat.LogError("网络断开");
                BulletinLoader.instance.stopLoad();
            });
        }
        else
        {
            Analysisor.sendEvt("Event_CNotice_NoWifi_StartGame");
            
            // Goes straight to BeforeStart, without the novice check that startGame performs.
            CGame.instance.ChangeGameState(EnumGameState.BeforeStart, gameObject);
            BulletinLoader.instance.stopLoad();
        }
    }
}
