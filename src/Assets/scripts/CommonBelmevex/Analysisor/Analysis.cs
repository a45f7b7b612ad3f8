/*
 * Sends analytics events by name through AndriodFunc.call.
 */
using UnityEngine;

public class Analysisor
{
    public static void sendEvt(string eventID)
    {
		AndriodFunc.call("sendEvt",eventID);
    }

    public static void sendEvt(string eventID, string param)
    {
		AndriodFunc.call("sendEvt",eventID,param);
    }

    /// <summary>
    /// Empty body: calls with two key-value pairs send nothing.
    /// </summary>
    public static void sendEvt(string eventID, string paramkey1, string paramVal1, string paramKey2, string paramVal2)
    {
    }
}
