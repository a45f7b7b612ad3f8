/*
 * Holds one leaderboard entry. Extra data of type T is stored as JSON text in jsonData.
 */
using System;
using System.Globalization;

public class Vo_Top<T>
{
    public String requestCode;

    public string topID;

    /// <summary>
    /// index and lv start at 1 rather than 0.
    /// </summary>
    public int index = 1;

    public int lv = 1;

    public double score;

    public double scoreLastWeek;

    public string playerName;

    public string playerId;

    public string icon;

    public string x;

    public string y;

    public string male;

    public string jsonData;

    public static void setData(Vo_Top<T> aim, T t)
    {
        // setData and getData round-trip through JsonTooles, so T must be readable from the JSON
        // that write produces.
        aim.jsonData = JsonTooles.write(t);
    }

    public static T getData(Vo_Top<T> aim)
    {
        return JsonTooles.read<T>(aim.jsonData);
    }

    public static void setLocation(Vo_Top<T> aim, Vo_Location vl)
    {
        // A null location leaves x and y untouched; otherwise both are written as
        // invariant-culture text.
        if (vl != null)
        {
            aim.x = vl.longitude.ToString(CultureInfo.InvariantCulture) ;
            aim.y = vl.latitude.ToString(CultureInfo.InvariantCulture);
        }
    }
}
