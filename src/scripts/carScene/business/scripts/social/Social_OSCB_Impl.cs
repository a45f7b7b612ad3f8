/*
 * Receives social-platform callbacks and turns them into game updates. Oauth and name-check
 * results go straight to the done and checkDone delegates. Login, share and friend-upload
 * completions first update Service, then refresh whichever of the top-right, friends-list and
 * game-over windows are active. Start stores this object in instance for other code to reach.
 */
using UnityEngine;

public class Social_OSCB_Impl : Social_OSCB {
	
	public getIsOauthDone done;
	public delegate void getIsOauthDone(string isOauth);
	
	public getIsPassCheck checkDone;
	public delegate void getIsPassCheck(string isInKeyword);
	
	public static Social_OSCB_Impl instance = null;
	
	void Start() {
		instance = this;
	}
	
	public override void getIsOauth(string isOauth) {
		// done must be assigned before this callback arrives; invoking an unassigned delegate
		// throws.
		done(isOauth);
	}
	
	public override void login_Done(string snsType) {	
		
		Service.instance.social_Binding(snsType);
		
		// After binding, a share on the same platform is started with null as its second argument.
		Social_pnm.getInstance().share(snsType, null);
		
		refreshFriendsTop();
		refreshTopRight();
	}
	
	public override void share_Done(string snsType) {
		Service.instance.social_Share(snsType);
		
		refreshGameOver();
		
		refreshFriendsTop();
		
		refreshTopRight();
	}
	
	private static void refreshTopRight() {
		CTopRightWindow t= CWindowManager.GetWindow(ENUMWINDOWID.Win_TopRight) as CTopRightWindow;
		// Only an active window is refreshed; inactive ones are skipped.
		if(t.gameObject.activeSelf)
			t.RefreshWindow();
	}
	
	private static void refreshFriendsTop() {
		CFriendsTopListWindow cFT = CWindowManager.GetWindow(ENUMWINDOWID.Win_FriendTopList) as CFriendsTopListWindow;
		if(cFT.gameObject.activeSelf)
			cFT.reflushAddFrItem();
	}
	
	private static void refreshGameOver() {
		CGameOverWindow cG = CWindowManager.GetWindow(ENUMWINDOWID.Win_GameOver) as CGameOverWindow;
		if(cG.gameObject.activeSelf) {
			cG.m_WonView.reflushShare();
			cG.m_WonView.refreshXuanYao();
		}
	}
	
	//---360api login done---
	public void login_Done_360(string snsType) {
	}
	
	//---Snail login done---
	public void login_Done_Snail(string snsType) {
		// Starts the game from the loading window, then sends the stored player name to the
		// platform.
		CLoadingWindow.Instance.startGame();
		Social_pnm.getInstance().Sns_ChangeName(Service.instance.p_getPlayerInfo().voPlayerInfo.palyerName);
		
		refreshFriendsTop();
		refreshTopRight();
	}
	
	public void onFriUploadDone() {
		refreshFriendsTop();
		
		refreshTopRight();
	}
	
	///---检测用户输入的昵称是否符合规则
	public override void checkName_Done(string isInKeyword) {
		checkDone(isInKeyword);
	}
}
