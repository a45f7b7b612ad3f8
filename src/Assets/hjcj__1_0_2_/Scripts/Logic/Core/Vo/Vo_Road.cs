/*
 * Describes one road piece, with nested child pieces in crList and a list of integer positions in
 * arrAPos. cloneVo makes a deep copy by rebuilding both lists and recursing into each child piece.
 */
using System;
using System.Collections.Generic;

public class Vo_Road : Vo_Base
{
    public String objectId;
    public bool vaulted;
    public float speed;
    public float offsetY;
    public List<Vo_Road> crList;
    public int count = 1;
    public int offset;
    public int trigger;
    public bool alone;
    public List<int> arrAPos;
    public float probability = 1f;

    public Vo_Road()
    {
    }

    /// <summary>
    /// After DevTools.copy, crList and arrAPos are replaced by new lists whenever the source has
    /// them, so the clone never shares those lists with the source.
    /// </summary>
    public Vo_Road cloneVo()
    {
        Vo_Road vo = new Vo_Road();
        DevTools.copy(this, vo);
        if (crList != null) { vo.crList = copyLvor(crList); }
        if(arrAPos != null) { vo.arrAPos = copyArr(arrAPos); }
        return vo;
    }

    /// <summary>
    /// Null entries are skipped, so the copied list can be shorter than the source. A null input
    /// returns null.
    /// </summary>
    private List<Vo_Road> copyLvor(List<Vo_Road> list)
    {
        List<Vo_Road> copyList = null;
        if (list != null) { 
            copyList = new List<Vo_Road>();
            foreach(Vo_Road vo in list)
            {
                if(vo != null)
                {
                    Vo_Road _vo = vo.cloneVo();
                    if (_vo != null)
                    {
                        copyList.Add(_vo);
                    }
                }
            }
        }
        return copyList;
    }

    private List<int> copyArr(List<int> arr)
    {
        List<int> copyList = null;
        if (arr != null)
        {
            copyList = new List<int>();
            foreach (int i in arr)
            {
                copyList.Add(i);
            }
        }
        return copyList;
    }
    public override Vo_Base clone()
    {
        throw new Exception("clone()未设置......");
    }

    public override Vo_Base clone2Info()
    {
        throw new Exception("clone2Info()未设置......");
    }
}
