/*
 * Shows the frame rate in an on-screen text that it creates itself. Update counts frames and, once
 * per second of real time, computes FPS and milliseconds per frame. It also updates the static
 * min, average and max values shared by all instances.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour {
 
    public Vector2 showPosition;
    private GUIText gui;
    private float updateInterval =1f;
    private float lastInterval;
    private float frames;
    public static float minFps;
    public static float maxFps;
    public static float avgFps = 0;
    // Use this for initialization
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }
 
    void OnDisable()
    {
        
        if (gui)
        {
            DestroyImmediate(gui.gameObject);
        }
    }
 
    // Update is called once per frame
    void Update()
    {
        ++frames;
        float time = Time.realtimeSinceStartup;
        if (time > lastInterval + updateInterval)
        {
            if (!gui)
            {
                // Created at the first report and again after OnDisable destroys it.
                // HideAndDontSave keeps it out of the hierarchy and scene saves.
                GameObject go = new GameObject("FPS Display", typeof(GUIText));
                go.hideFlags = HideFlags.HideAndDontSave;
                go.transform.position = new Vector3(0, 0, 0);
                gui = go.guiText;
                gui.pixelOffset = showPosition;
            }
            // Example: 45 frames over 0.9 s give 50 FPS, which shows as 20.0 ms.
            float fps = frames / (time - lastInterval);
            float ms = 1000 / Mathf.Max(fps, 0.00001f);
            string format = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
            // The average moves halfway toward each new value, so 60 then 40 gives 50. A 0 in
            // avgFps or minFps means the value is not yet set.
            avgFps = avgFps==0?fps: (avgFps + fps) / 2;
            minFps = (minFps == 0 || minFps > fps) ? fps : minFps;
            maxFps = maxFps > fps ? maxFps : fps;
            gui.text = string.Format("{0} ( {1} / {2} / {3})",format,minFps.ToString("f1"),avgFps.ToString("f1"),maxFps.ToString("f1"));
            frames = 0;
            lastInterval = time;
        }
    }
}
