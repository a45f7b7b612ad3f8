/*
 * Plays queued script steps one at a time. Play appends steps to a list that initVss creates on
 * first use. Each frame, Update starts playIE, which takes the first step and starts it through
 * onPLay when no step is playing. A step ends by calling done, which reaches scriptDone and frees
 * the slot. Once the queue is empty and nothing is playing, the onPlayDone callback fires once and
 * is then cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public abstract class Script_Player<T> : MonoBehaviour
{
    public delegate void OnPlayDone(Script_Player<T> player);

    /// <summary>
    /// Holds the step now running; while it is non-null, no other step starts.
    /// </summary>
    private Vo_Script_Show<T> scriptPlaying;

    private IList<Vo_Script_Show<T>> vss;

    private OnPlayDone onPlayDone;

    protected abstract IList<Vo_Script_Show<T>> initVss();

    protected float waiTime = 0.25f;

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
        // playIE does its work before its first yield, so that work runs inside this call, and at
        // most one step starts per frame.
        StartCoroutine(playIE(waiTime));
    }

    public void setOnPlayDone(OnPlayDone onPlayDone)
    {
        this.onPlayDone = onPlayDone;
    }

    public void clearPlayDone()
    {
        onPlayDone = null;
    }

    /// <summary>
    /// Steps are appended, so calling Play while steps are running extends the current queue
    /// instead of replacing it.
    /// </summary>
    public void Play(IList<Vo_Script_Show<T>> newVss)
    {
        if (vss == null)
        {
            vss = initVss();
        }

        foreach(var v in newVss)
        {
            vss.Add(v);
        }
    }

    private IEnumerator playIE(float waiTime)
    {
        if (scriptPlaying == null && vss != null && vss.Count > 0)
        {
            var vs = vss[0];
            vss.RemoveAt(0);
            this.onPLay(vs);
            // Handles both a step that ended inside run() and an onPLay override that leaves
            // scriptPlaying unset.
            if (vss.Count == 0 && scriptPlaying == null)
            {
                if (onPlayDone != null)
                {
                    onPlayDone(this);
                    // Clearing makes each callback passed to setOnPlayDone fire only once.
                    clearPlayDone();
                }
            }
        }
        yield return new WaitForSeconds(waiTime);
    }

    protected virtual bool onPLay(Vo_Script_Show<T> vs)
    {
        scriptPlaying = vs;
        vs.setPlayer(this);
        vs.run();

        return true;
    }

    public void scriptDone(Vo_Script_Show<T> aim)
    {
        // A call from any step other than the one playing is ignored.
        if (scriptPlaying != null && scriptPlaying.Equals(aim))
        {
            scriptPlaying = null;
            if ((vss == null || vss.Count == 0) && onPlayDone != null)
            {
                onPlayDone(this);
                clearPlayDone();
            }
        }
    }
}
