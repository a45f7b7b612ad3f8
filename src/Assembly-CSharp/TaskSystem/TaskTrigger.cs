/*
 * Keeps the task list and an id table over it, and drives the tasks through enablers and checkers
 * looked up by class name. The constructor builds the list, lets the subclass register checkers
 * and enablers, then fills the id table. After that, try2Enable and try2Finish walk the list, and
 * readDefault or load replaces the whole set. Tasks are saved to and loaded from a JSON file named
 * from the device identifier.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class TaskTrigger : IReadDefault, ISaveLoad
{
    /// <summary>
    /// Static, so the name is computed once per type and shared by every instance.
    /// </summary>
    private static String FileName = SystemInfo.deviceUniqueIdentifier + ".task";

    private List<Vo_Task> tasks;

    /// <summary>
    /// Mirrors tasks by id; every method that replaces the list refills both together.
    /// </summary>
    private Hashtable tasksHT;

    private Hashtable checkers;

    private Hashtable enablers;

    /// <summary>
    /// initTaskChecker and initTaskEnabler run inside this base constructor, before a derived
    /// constructor body, and after their tables exist. A duplicate id in getInitTask makes Add
    /// throw ArgumentException.
    /// </summary>
    public TaskTrigger()
    {
        tasks = getInitTask();
        checkers = new Hashtable();
        initTaskChecker();
        enablers = new Hashtable();
        initTaskEnabler();

        tasksHT = new Hashtable();
        foreach(var t in tasks)
        {
            tasksHT.Add(t.id, t);
        }
    }

    protected virtual List<Vo_Task> getInitTask()
    {
        return new List<Vo_Task>();
    }

    protected abstract void initTaskChecker();

    protected abstract void initTaskEnabler();
    
    protected virtual void regChecker(TaskChecker taskChecker)
    {
        // Keyed by the checker's runtime class name, which a task's taskCheckerType must match.
        // Registering two checkers of the same class throws.
        checkers.Add(taskChecker.GetType().Name, taskChecker);
    }

    protected virtual void regEnabler(TaskEnabler te)
    {
        enablers.Add(te.GetType().Name, te);
    }

    public void try2Enable()
    {
        foreach (var v in tasks)
        {
            if (!v.isEnable)
            {
                // Every disabled task's taskEnablerType must name a registered enabler, or te is
                // null and the call throws.
                TaskEnabler te = enablers[v.taskEnablerType] as TaskEnabler;
                if (te.try2Enable(v))
                {
                    Logcat.LogError(string.Format("[{0}]New task has come !",v.name));
                }
            }
        }
    }

    public void try2Finish(string typeID)
    {
        foreach(var v in tasks)
        {
            // A null typeID matches every task, whatever its checker type.
            bool aim=(v.taskCheckerType == typeID||typeID==null);
            aim &= v.isEnable;
            aim &= (v.progress < 100 && checkers.ContainsKey(v.taskCheckerType));
            if (aim)
            {
                bool isNewProgress = false;
                TaskChecker tc = checkers[v.taskCheckerType] as TaskChecker;
                float pro = tc.updateProgressAction(out isNewProgress, v);
                if (isNewProgress)
                {
                    // isComplete is true only when progress is exactly 100. For example, a rise
                    // from 40 to 100 reports completion, while a rise to 60 does not.
                    tc.OnNewProgress(v, pro, pro == 100);
                }
            }
        }
    }

    public void finishByID(string id)
    {
        // The id must exist, or aim is null and the access throws. The task's progress is set
        // directly and OnNewProgress is not called.
        Vo_Task aim = tasksHT[id] as Vo_Task;
        if (aim.isEnable)
        {
            aim.progress = 100;
        }
    }

    public void readDefault(AssetBundleRes assetBundle)
    {
        if (assetBundle != null)
        {
            TextAsset ta = assetBundle.Load("Tasks") as TextAsset;
            readDefault(ta.text);
            ta = null;
        }
    }

    private void readDefault(string ta)
    {
        List<Vo_Task> init = JsonTooles.read<List<Vo_Task>>(ta);
        tasks.Clear();
        tasksHT.Clear();
           
        foreach (Vo_Task t in init)
        {
            tasks.Add(t);
            // The indexer lets a later duplicate id replace the earlier one in the table, while
            // both stay in the list.
            tasksHT[t.id] = t;
        }

    }

    public bool load()
    {
        try
        {
            List<Vo_Task> init = JsonTooles.readFromFile<List<Vo_Task>>(FileName);
            // A null or empty file leaves the current tasks in place, and true is returned only
            // when they are replaced.
            if (init != null && init.Count>0)
            {
                tasks.Clear();
                tasksHT.Clear();

                foreach (Vo_Task t in init)
                {
                    tasks.Add(t);
                    tasksHT[t.id] = t;
                }
                return true;
            }
        }
        catch (Exception ex)
        {
            Logcat.LogException(ex);
        }
        return false;
    }

    public bool save()
    {
        // An exception from write2File propagates; otherwise the result is always true.
        JsonTooles.write2File(tasks, FileName);
        return true;
    }

}
