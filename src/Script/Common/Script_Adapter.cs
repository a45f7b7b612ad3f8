/*
 * Turns source objects of type E into flat lists of items of type T, with each subclass defining
 * the per-object conversion and a hook that sees the whole input first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 方法类
/// </summary>
/// <typeparam name="T"></typeparam>
/// <typeparam name="E"></typeparam>
public abstract class Script_Adapter<T, E> {
    /// <summary>
    /// 对象变任务
    /// </summary>
    /// <param name="vo"></param>
    /// <returns></returns>
    public abstract IList<T> creatShowScript(E vo);
    /// <summary>
    /// Calls outputVse with the whole list first. It then concatenates each item's sub-list in
    /// input order, skipping null or empty results, so [a,b], null, [c] gives [a,b,c].
    /// </summary>
    public IList<T> creatShowScript(IList<E> vse) {
        outputVse(vse);
        List<T> jobList = new List<T>();
        foreach (E vo in vse) {
            IList<T> subJobs = creatShowScript(vo);
            if (subJobs != null && subJobs.Count > 0) {
                foreach (T sjb in subJobs) {
                    jobList.Add(sjb);
                }
            }
        }
        return jobList;
    }
    protected abstract void outputVse(IList<E> vse);
}
