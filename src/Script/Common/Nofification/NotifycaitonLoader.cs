/*
 * Fetches the notification list from the server as JSON and hands the first entry's title, content
 * and url to the Android side through AndriodFunc's saveNotifyInfo call. loadFromServer starts a
 * coroutine via load, which does nothing when Url_Notifycaiton is empty. stopLoad cancels that
 * request. instance is set in Start and stays null until this component has started.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//推送消息从服务器获得，A/B/C三个消息推送点不定
public class NotifycaitonLoader : MonoBehaviour {
    public static NotifycaitonLoader instance = null;
    public string Url_Notifycaiton;//消息推送管理的URL地址

    public delegate void NofL_Done(List<Vo_Noitifycation> data);
    public delegate void NofL_Failed();

    //通知接口
    private string saveNotifyInfo = "saveNotifyInfo";


 

    void Start() {
        instance = this;
    }

    // Update is called once per frame
    void Update() {
    }


    public void loadFromServer() {
        load(
         delegate(List<Vo_Noitifycation> data) {
             // Only the first notification is forwarded. An empty or null list sends nothing.
             if (data != null && data.Count > 0) {
                 AndriodFunc.call(saveNotifyInfo, new object[] { data[0].title, data[0].content, data[0].url });
             }
         }
         , delegate() { }
       );

    }


    private void load(NofL_Done gtd, NofL_Failed gtf) {
        if (!string.IsNullOrEmpty(Url_Notifycaiton)) {
            StartCoroutine(
              loadNotify(Url_Notifycaiton, gtd, gtf)
              );
        }
    }

    public void stopLoad() {
        // Stops every coroutine on this MonoBehaviour, not just the notification request.
        StopAllCoroutines();
    }

    IEnumerator loadNotify(string url, NofL_Done gtd, NofL_Failed gtf) {
        string rs = null;
        // The enumerator from WebUtil.httpGet is returned directly, so the StartCoroutine in load
        // drives the request and the callbacks run when it completes.
        return WebUtil.httpGet(url,
            delegate(WWW www) {
                // An empty response body, or a missing success callback, skips parsing and calls
                // neither callback.
                if (gtd != null && !string.IsNullOrEmpty(www.text)) {
                    rs = www.text.Trim();
                    List<Vo_Noitifycation> rsList = JsonTooles.read<List<Vo_Noitifycation>>(rs);
                    gtd(rsList);
                }
            },
            delegate(WWW www) {
                Logcat.LogError(www.error); if (gtf != null) { gtf(); }
            },
            delegate(WWW www) {
            },
            false,
            0
           );
    }
}
