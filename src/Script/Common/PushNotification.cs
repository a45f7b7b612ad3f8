/*
 * Holds a scene-wide instance set in Start and alert text fields. It also declares two native
 * functions linked into the app through __Internal, the way iOS plugins are bound.
 */
using UnityEngine;
using FullInspector;
using System.Runtime.InteropServices;

public class PushNotification : MonoBehaviour {
    private static PushNotification _instance;
    public string m_alterAction = "OK";
    public string m_alterBody = "fuck you !!!!";

    [DllImport("__Internal")]
    private static extern void _PushLocalNotification();
    [DllImport("__Internal")]
    private static extern void _SetIconBadgeNumber(int num);

    public static PushNotification Instance {
        get {
            return _instance;
        }
    }
    void Start () {
        _instance = this;
	}
}
