/*
 * Asks the player to rate the game. The reminder window opens only while the RateNum preference is
 * 0, GoToRate opens the store page for the current platform, and the iOS alert callback records an
 * answer so the reminder stops.
 */
using UnityEngine;
using System.Timers;

public class RateManager : MonoBehaviour
{

    public string title;
    public string content;
    public string yesButton;
    public string noButton;
    public string cancelButton;
    public string iosUrl;
    public string androidUrl;

    /// <summary>
    /// Set in Start, so Instance is null until this component has started.
    /// </summary>
    private static RateManager _instance;
    public static RateManager Instance
    {
        get
        {
            return _instance;
        }
    }

    public void AddNotification()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows the reminder.
        int rateNum = PlayerPrefs.GetInt("RateNum");
        if (rateNum == 0)
        {
            CWindowManager.EnableWindow(ENUMWINDOWID.Win_RemindRate, this.gameObject);
        }
    }

    public void GoToRate()
    {
 
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(iosUrl);
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(androidUrl);
        }
        else
        {
            Application.OpenURL(iosUrl); //此时可生成IPhone XCode 代码
        }


    }

    public void RateAlertCallBack(string buttonIndex) //IOS 
    {
        // Button index 0 leaves RateNum unchanged, so the reminder can appear again. Indexes 1 and
        // 2 both store 1, which stops AddNotification, and other values do nothing.
        int _index = int.Parse(buttonIndex);
        switch (_index)
        {
            case 0:
               
                break;
            case 1:
                SetRateNum();
                break;
            case 2:
                SetRateNum();
                break;
        }
        
    }
 
    public void SetRateNum()
    {
        // Saved immediately so the answer persists even if the app closes soon after.
        PlayerPrefs.SetInt("RateNum", 1);
        PlayerPrefs.Save();
    }

	// Use this for initialization
	void Start () {
        _instance = this;
    }

}
