/*
 * Downloads images with WebUtil.httpGet, optionally caching them as files under the persistent
 * data path, and swaps UITexture components onto transforms. PicDler keeps a queue of deferred
 * actions that its try2Load coroutine runs one at a time, with a one-second pause after each.
 * AsyncCompletedEventHandler_Dl turns a System.ComponentModel async-completion event into such an
 * action, which starts an httpGet of its URL on the given MonoBehaviour. Start sets the static
 * instance and starts the queue loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.IO;
using UnityEngine.Sprites;
using System.ComponentModel;

public class AsyncCompletedEventHandler_Dl
{
    public WebUtil.OnDone OnDone;
    public MonoBehaviour MB;
    public string fileUrl;
    public List<PicDler.Runable> runs;
    public AsyncCompletedEventHandler_Dl(string fileUrl, List<PicDler.Runable> runs, MonoBehaviour MB, WebUtil.OnDone OnDone)
    {
        this.fileUrl = fileUrl;
        this.runs = runs;
        this.MB = MB;
        this.OnDone = OnDone;
    }

    /// <summary>
    /// Wraps evt as an AsyncCompletedEventHandler so it can be attached to an async operation's
    /// completed event.
    /// </summary>
    public AsyncCompletedEventHandler getACEH()
    {
        return new System.ComponentModel.AsyncCompletedEventHandler(evt);
    }

    private void evt(object sender, AsyncCompletedEventArgs e)
    {
        Logcat.Log(fileUrl);
        // Only a completion that was neither cancelled nor failed queues a fetch. The fetch is not
        // started here; it runs when the runs list is drained.
        if (!e.Cancelled && e.Error == null)
        {

            runs.Add(
                delegate()
                {
                    MB.StartCoroutine(
                        WebUtil.httpGet(fileUrl,
                            OnDone,
                            delegate(WWW www) { Logcat.LogError(www.error); },
                            delegate(WWW www) { Logcat.LogError(www.error); },
                            false,
                            1
                        )
                    );
                }
                );
        }
        else
        {
            Logcat.LogError(e.Error);

        }
    }

}

public class PicDler : MonoBehaviour {
    public static PicDler instance = null;


    public Texture2D texture;
    public Shader shader_face;

    public delegate void Runable();


    private List<Runable> runs = new List<Runable>();
    // Use this for initialization
    void Start() {
        instance = this;
        StartCoroutine(try2Load());
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Runs the oldest queued action, removes it, and waits one second before the next, so actions
    /// run at most once per second. With an empty queue it just waits a frame.
    /// </summary>
    IEnumerator try2Load() {
        while (true) {
            if (runs.Count > 0) {
                runs[0]();
                runs.RemoveAt(0);
                yield return new WaitForSeconds(1.0f);
            }
            yield return null;
        }
    }

    /// <summary>
    /// Deletes every file directly in the persistent data folder whose name ends in png, ignoring
    /// case and subfolders, so the next DlWithCache downloads those images again.
    /// </summary>
    public static void clearCaches() {
        string path = Application.persistentDataPath;
        string[] fs = Directory.GetFiles(path);
        foreach (string f in fs) {
            if (f.Trim().ToLower().EndsWith("png")) {
                File.Delete(f);
            }
        }
    }

    public void DlWithCache(string url, string fileName, WebUtil.OnDone done) {
        if (!string.IsNullOrEmpty(fileName)) {
            string path = Application.persistentDataPath + "/" + fileName;
            string path2Read = "file:///" + path;
            if (!File.Exists(path)) {
                StartCoroutine(
                    WebUtil.httpGet(url,
                        delegate(WWW www) {

                            File.WriteAllBytes(path, www.bytes);
                            loadFromLocat(done, path2Read);
                        },
                        delegate(WWW www) { Logcat.LogError(www.error); },
                        delegate(WWW www) { Logcat.LogError(www.error); },
                        false,
                        1
                   )
                );
            } else {
                loadFromLocat(done, path2Read);
            }
        } else {
            loadFromNet(url, done);
        }
    }

    void loadFromNet(string url, WebUtil.OnDone done) {
        StartCoroutine(
            WebUtil.httpGet(url,
                done,
                delegate(WWW www) { Logcat.LogError(www.error); },
                delegate(WWW www) { Logcat.LogError(www.error); },
                false,
                1
            )
       );
    }

    void loadFromLocat(WebUtil.OnDone done, string path2Read) {
        StartCoroutine(
            WebUtil.httpGet(path2Read,
                done,
                delegate(WWW www) { Logcat.LogError(www.error); },
                delegate(WWW www) { Logcat.LogError(www.error); },
                false,
                1
            )
        );
    }

    public static IEnumerator loadTexture(Shader shader_face, Transform m_icon_Face, Texture2D texture, Vector2 size, bool isMakePixelPerfect) {

        UITexture ut = m_icon_Face.gameObject.GetComponent<UITexture>();
        // && binds tighter than ||, so the texture is replaced when there is no UITexture or it
        // shows a different texture. If the same texture is already shown, nothing changes.
        if (ut != null && ut.mainTexture != texture || ut == null) {//通过第二种方式这是，ut是为null
            if (ut != null) {
                GameObject.Destroy(ut);
            }

            // Destroy takes effect only at the end of the frame, so waiting a frame lets the old
            // component go before the new one is added.
            yield return null;
            ut = m_icon_Face.gameObject.AddComponent<UITexture>();
            ut.shader = shader_face;

            m_icon_Face.localScale = new Vector3(size.x, size.y, 1);
            // The z offset is added each time the replacement runs, so every load with a new
            // texture shifts the icon another -10 in z.
            m_icon_Face.localPosition += new Vector3(0, 0, -10);
            yield return null;
            ut.mainTexture = texture;
            if (isMakePixelPerfect) {
                ut.MakePixelPerfect();
            }

            yield return null;
            ut.depth = 340;//大世界初始化的ut的最大深度是230
        }
    }


    /// <summary>
    /// Same as the other overload, but with a fixed 64 by 64 scale and depth 400 instead of 340.
    /// </summary>
    public static IEnumerator loadTexture(Shader shader_face, Transform m_icon_Face, Texture2D texture, bool isMakePixelPerfect) {

        UITexture ut = m_icon_Face.gameObject.GetComponent<UITexture>();
        if (ut != null && ut.mainTexture != texture || ut == null) {//通过第二种方式这是，ut是为null
            if (ut != null) {
                GameObject.Destroy(ut);
            }

            yield return null;
            ut = m_icon_Face.gameObject.AddComponent<UITexture>();
            ut.shader = shader_face;

            m_icon_Face.localScale = new Vector3(64, 64, 1);
            m_icon_Face.localPosition += new Vector3(0, 0, -10);
            yield return null;
            ut.mainTexture = texture;
            if (isMakePixelPerfect) {
                ut.MakePixelPerfect();
            }

            yield return null;
            ut.depth = 400;//大世界初始化的ut的最大深度是230
        }

    }

}
