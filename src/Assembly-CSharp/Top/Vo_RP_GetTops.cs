/*
 * Builds the leaderboard request with its ids, coordinates and social type. Vo_RP_Submit builds a
 * submission by copying another object through GenricUtil.copy.
 */
using System;
using System.Globalization;

public class Vo_RP_GetTops
{
    public String requestCode;

    public string playerId;

    public string topTypeId;

    public string topId;

    public string x;

    public string y;

    public string snsType;

    /// <summary>
    /// Defaults to 30 entries unless the caller changes it.
    /// </summary>
    public int topCount = 30;

    public Vo_RP_GetTops(String requestCode)
    {
        this.requestCode = requestCode;
    }

    public Vo_RP_GetTops()
    { 
    
    }

    /// <summary>
    /// A null location leaves x and y unchanged; longitude goes to x and latitude to y as
    /// invariant-culture text, e.g. 116.5 becomes "116.5".
    /// </summary>
    public static void setLocation(Vo_RP_GetTops aim, Vo_Location vl)
    {
        if (vl != null)
        {
            aim.x = vl.longitude.ToString(CultureInfo.InvariantCulture);
            aim.y = vl.latitude.ToString(CultureInfo.InvariantCulture);
        }
    }
}

public class Vo_RP_Submit : Vo_Top<object>
{
    public Vo_RP_Submit()
    { }

    public Vo_RP_Submit(object data)
    {
        GenricUtil.copy<Vo_Top<object>>(data, this);
    }
}
