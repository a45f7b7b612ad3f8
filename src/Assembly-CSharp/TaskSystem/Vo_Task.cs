/// <summary>
/// Holds one task's state for TaskTrigger. taskEnablerType and taskCheckerType name the registered
/// enabler and checker, id keys the lookup table, and progress counts toward 100. Enable stores the
/// value and sets isEnable. clone copies through DevTools.copy, and clone2Info always throws.
/// </summary>
public class Vo_Task:Vo_Base
   {
       //触发器类型
       public string taskEnablerType;

       public int step;

       //更新器类型
       public string taskCheckerType;

       //存档标识
       public string key;

       //更新器比较值
       public int value;

       public int valueOnEnable;

       public string type;

       public string id;

       public int index;

       public string name;

       public string desc;

       public bool isEnable;

       public int progress;

       public void Enable(int valueOnEnable)
       {
           this.valueOnEnable = valueOnEnable;
           isEnable = true;
       }

       public override Vo_Base clone() { Vo_Task vo = new Vo_Task(); DevTools.copy(this, vo); return vo; }
       public override Vo_Base clone2Info() { throw new System.Exception("clone2Info()未设置......"); }
    }
