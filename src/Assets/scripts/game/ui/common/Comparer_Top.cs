/*
 * Orders leaderboard entries by ascending score, using the truncated score difference.
 */
using System.Collections.Generic;

public class Comparer_Top : IComparer<Vo_Top<Vo_TopData>>
{
    int IComparer<Vo_Top<Vo_TopData>>.Compare(Vo_Top<Vo_TopData> x, Vo_Top<Vo_TopData> y)
    {
        return (int)(x.score - y.score);
    }
}
