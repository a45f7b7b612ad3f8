/*
 * Holds the result of a score submission, with ranks and the entries involved.
 */
using UnityEngine;

public class Vo_RR_Submited<T>
{
    public int totleIndex;

    public int myIndex;

    public Vo_Top<T> BeExceeded;

    public Vo_Top<T> currPlayer;

    public Vo_Top<T> currPlayer_old;

    /// <summary>
    /// Computes 100 minus |(1 - myIndex) / totleIndex| × 100; for example, myIndex 6 and totleIndex
    /// 10 give 100 - 50 = 50.
    /// </summary>
    public int getNxNumber()
    {
        float current = (float)(1 - myIndex) / (float)totleIndex;
        current = Mathf.Abs(current) * 100;
        current = 100 - current;
        Logcat.LogError(string.Format("D={0};myIndex={1};totleIndex={2}", current, myIndex, totleIndex));
        return (int)Mathf.Abs(current);
    }
}
