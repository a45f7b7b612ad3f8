/*
 * Localizes the labels at Start, then again every loopTime while autoCheck is set, timing the
 * interval with a TimeLen marked against UTC now. Unless the label's font name contains "number",
 * it switches the font to the loader's target font. It also gives a pending non-zero size to one
 * label's scale, then clears it.
 */
using System;
using UnityEngine;

public class Beh_FillText4NGUI_Local:Beh_FillText4NGUI
{
    private const string Number = "number";

    private TimeLen tl;
    private Vector3 size = Vector3.zero;

    public bool autoCheck = true;
    public float loopTime = 1.5f * 1000;

	 
	public void Start()
	{
		// tl is created here, and Update relies on it when autoCheck is on.
		tl = new TimeLen();
		tl.mark(TimeGeter.getUTCLongNow());
		
		action();
	}

    protected virtual void action()
    {
        // Arguments run in fillText's order: the first delegate is the per-label check, the second
        // runs before the text is replaced and the third after it.
        fillText(transform,
            delegate(UILabel l)
        {
            if (isOK(l))
            {
                setfont(l);
            }
        },
            delegate(UILabel l)
        {
            if (isOK(l))
            {
                setfont(l);
            }
        },
            delegate(UILabel l)
        {
            if (size != Vector3.zero)
            {
                l.transform.localScale = size;
                // Clearing size right away means only the first label replaced after it was set
                // gets that scale.
                size = Vector3.zero;
            }
        }
        );
    }

    public void fillTextNow()
    {
        action();
    }

    protected virtual bool isOK(UILabel l)
    {
        bool bl = false;

        try
        {
			// Any exception here, such as a label with no font, is logged with the parent and
			// label names, and false is returned so the font is left alone.
			bl = !(l.font.name.ToLower().Contains(Number));
        }
        catch (Exception)
        {
            Logcat.LogError(l.transform.parent.name + "." + l.name);
        }

        return bl;
    }

    protected virtual void setfont(UILabel l)
    {
        Vector3 v = l.transform.localScale;
		
		l.font = 	StrLoader.instance.font_aim;
    }

    public void Update()
    {
        if (autoCheck)
        {
            if (tl.getLen(TimeGeter.getUTCLongNow()) >= loopTime)
            {
                action();
                // The mark is taken after action, so the interval is measured from the end of the
                // last fill.
                tl.mark(TimeGeter.getUTCLongNow());
            }
        }
    }
}
