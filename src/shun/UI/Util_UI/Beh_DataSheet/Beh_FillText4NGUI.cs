/*
 * Replaces the text of every NGUI label under a transform with the string StrLoader maps it to,
 * using the label's trimmed current text as the key. The optional check callback runs for every
 * label, and the before and after callbacks wrap each replacement. The method returns how many
 * labels were given a non-empty value.
 */
using System;

using UnityEngine;

public class Beh_FillText4NGUI:MonoBehaviour
{
    public beforeFillData BFD;
    public afterFillData AFD;
    public onCheck oc;

    public delegate void beforeFillData(UILabel l);
    public delegate void afterFillData(UILabel l);
    public delegate void onCheck(UILabel l);


    public static bool isDebug = false;

    void Start()
    {

    }

    void Update()
    {

    }

    public int startFillText()
    { 
		return fillText(transform, oc, BFD, AFD);
    }

    protected int fillText(Transform root, onCheck oc, beforeFillData bfd, afterFillData afd)
    {
        if (root != null)
        {
            int n = 0;
            UILabel[] aL = root.gameObject.GetComponentsInChildren<UILabel>();

            foreach (UILabel l in aL)
            {
               string value = l.text.Trim();

				// In debug mode the key is added to the object name once; the trailing "$" stops
				// later fills from adding it again.
				if(isDebug && !l.gameObject.name.EndsWith("$"))
				{
					l.gameObject.name +=  "_" + value + "$";
				}

				// getString returns the key itself when there is no entry, so only labels whose
				// trimmed text is empty are skipped. StrLoader.instance must already have been set
				// by its Awake.
				value = StrLoader.instance.getString(value);

                // The check callback runs for every label, including ones that are left unchanged.
                if (oc != null)
                {
                    oc(l);
                }

                if (!string.IsNullOrEmpty(value))
                {
                    if (bfd != null)
                    {
                        bfd(l);
                    }

                    l.text = value;

                    if (afd != null)
                    {
                        afd(l);
                    }

                    ++n;
                }
            }

            return n;
        }

        return 0;
    }
}
