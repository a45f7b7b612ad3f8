/*
 * Loads leaderboards through Top_Base's loadTop, passing a type id for the total, PK, friends or
 * location board. The location request first needs a position, so it goes through a callback.
 */
using UnityEngine;

public class Top_Loader<T> : Top_Base<T>
{

    /// <summary>
    /// Set in Start, so the last instance started wins, with one field per closed type T.
    /// </summary>
    public static Top_Loader<T> instance = null;

    private const int gpsTimeOut = 20;
    

    // Use this for initialization
    public void Start()
    {
        instance = this;
    }

    public void loadTop_Totle(string topID,string playerID,Top_Done gtd, Top_Failed gtf)
    {
        loadTop(topID,TypeID_AllTop, playerID,null, gtd, gtf,null);
    }

    public void loadTop_PK(string topID, string playerID, Top_Done gtd, Top_Failed gtf)
    {
        loadTop(topID,TypeID_PK, playerID,null, gtd, gtf,null);
    }

    public void loadTop_Friends(string topID, string playerID, Top_Done gtd, Top_Failed gtf,string socialType)
    {
        loadTop(topID,TypeID_Friends, playerID,null, gtd, gtf,socialType);
    }

    public void loadTalk_all()
    {

    }

    public void loadTop_Location(string topID,string playerID, Top_Done gtd, Top_Failed gtf)
    {
        if(Locationer.instance!=null)
        {
            Logcat.Log("Get top location........"); 
            // The callback is stored before the location request is made, so it is in place when
            // the reply arrives. Each call replaces any callback stored earlier.
            Location_OSCB_Impl.instance.getLocDone = (vl) =>
            {
                loadTop(topID,TypeID_Location, playerID,vl, gtd, gtf,null);
            };


            // Nothing happens here until the location callback runs; only then does the board
            // request go out.
            Social_pnm.getInstance().getLocation();
        }
    }
}
