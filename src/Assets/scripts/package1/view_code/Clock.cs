/*
 * A scene-wide timer service: a MonoBehaviour on the GameObject named _Clock keeps CountDown
 * objects in a Hashtable keyed by a prefix plus an id. After Start, a repeating invoke every 0.1
 * seconds refreshes the cached time and walks the table, firing runOnDone on expired countdowns
 * and runInLoop on the rest. Removal happens in two steps: expired countdowns and removeCD
 * requests go into delList, and Update deletes them later when no walk is running. Times come from
 * Unity's Time.time, the seconds since the game started.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class Clock : MonoBehaviour{

	public const float tSecond = 1.0f;

	/// <summary>
	/// Keys are countDown_, cdActivity_, cdItem_ or cdGoddess_ followed by an id, or the fixed
	/// names cd_interval_V and cd_interval_G. Each key holds one countdown. The table is created in
	/// Start, so add and get calls made before Start find it null.
	/// </summary>
	private Hashtable CDs;

	private bool running;

	public List<CountDown> delList = new List<CountDown>();

	/// <summary>
	/// Last sampled Time.time; -1 until the first tick or getGMTTime call.
	/// </summary>
	private float now = -1.0f;

	void Start () {

		Init();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//删除完成倒计时能够避免Hashtable异常
		if(!running)
		{
			foreach(CountDown cd in delList)
			{
				// Deletes the entry only if it is still the queued instance, so a countdown
				// re-added under the same name after queuing survives.
				if(CDs[cd.name] == cd)
				{
					CDs.Remove(cd.name);
				}
			}

			delList.Clear();
		}
	}

	public static Clock getInstance()
	{
		GameObject clockTrans = GameObject.Find("_Clock");
		// Searches the scene by name on every call. Without a _Clock object carrying a Clock, this
		// throws a NullReferenceException.
		return clockTrans.GetComponent<Clock>();
	}

	//初始化
	private void Init () {

	
		CDs = new Hashtable();

		// Ticks start at once and repeat every 0.1 s, so runPerSecond runs ten times a second.
		InvokeRepeating ("updateTime", 0.0f, 0.1f);
	}

	public long getUTFLongNow()
	{

		return TimeGeter.getUTCLongNow();

	}

	private void runPerSecond()
	{

		//记录处于running状态
		running = true;

		if(null != CDs)
		{

			// The table must not change during this walk, which is why finished countdowns are
			// queued instead of removed at once.
			foreach(DictionaryEntry de in CDs)
			{

				if(null != de.Value)
				{

					CountDown cd = (CountDown)de.Value;

					//记录并返回秒数度过时长
					if(cd.isOverTime(now))
					{

						cd.runOnDone(now);

						delList.Add(cd);
					}else{

						cd.runInLoop(now);
					}

				}
			}
		}

		running = false;
	}

	public float getGMTTime()
    {

		// Before the first tick, the first caller sets the time. After that the value can lag
		// Time.time by up to one tick.
		if(now == -1.0f)
        {
			now = Time.time;
		}

		return now;
	}
	
	public void updateTime()
    {

		now = Time.time;

		runPerSecond();
	}
	
	public void updateTimeP()
    {

		// Refreshes the cached time without running countdowns.
		now = Time.time;
	}

	//添加一个CD到Hashtable
	public void addCountDown(string objectId, CountDown cd)
	{
		
		cd.name = string.Format("countDown_{0}", objectId);
		cd.objId = objectId;
		// Replaces any countdown already under this name at once; Hashtable.Add alone would throw
		// on a duplicate key.
		CDs.Remove(cd.name);
		CDs.Add(cd.name, cd);
	}

	//添加一个活动CD到Hashtable
	public void addActivityCD(string activityId, CountDown cd)
	{
		cd.name = string.Format("cdActivity_{0}", activityId);
		cd.objId = activityId;
		CDs.Remove(cd.name);
		CDs.Add(cd.name, cd);
	}

	//客户端显示物品持续时间
    //添加一个物品CD到Hashtable
    public void addItemCD(string objectId, CountDown cd)
    {
        cd.name = string.Format("cdItem_{0}", objectId);
        cd.objId = objectId;
        CDs.Remove(cd.name);
        CDs.Add(cd.name, cd);
    }

    //客户端计算女神技能间隔
    //添加一个女神CD到Hashtable
    public void addGoddessCD(string objectId, CountDown cdg, CountDown cdig)
    {
        cdg.name = string.Format("cdGoddess_{0}", objectId);
        cdg.objId = objectId;
        CDs.Remove(cdg.name);
        CDs.Add(cdg.name, cdg);

        if (null != cdig)
        {
            addI_G_CD(cdig);
        }
    }

    //添加一个I_V_CD
    public void addI_V_CD(CountDown cd)
    {
        // Single fixed slot: a new interval countdown replaces the previous one, and objId is left
        // as it is.
        cd.name = "cd_interval_V";
        CDs.Remove(cd.name);
        CDs.Add(cd.name, cd);
    }
    
    //添加一个I_G_CD
    public void addI_G_CD(CountDown cd)
    {
        cd.name = "cd_interval_G";
        CDs.Remove(cd.name);
        CDs.Add(cd.name, cd);
    }

	public CountDown getCountDown(string objectId)
	{

		string cdName = string.Format("countDown_{0}", objectId);

		if (CDs.ContainsKey(cdName))
        {
			return CDs[cdName] as CountDown;
		}
        else
        {
			return null;
		}
	}

	//获取活动倒计时
	public CountDown getActivityCD(string activityId)
	{
		
		string cdName = string.Format("cdActivity_{0}", activityId);
		
		if (CDs.ContainsKey(cdName))
        {
			return CDs[cdName] as CountDown;
		}
        else
        {
			return null;
		}
	}

    //获取物品倒计时
    public CountDown getItemCD(string objectId)
    {

        string cdName = string.Format("cdItem_{0}", objectId);

        if (CDs.ContainsKey(cdName))
        {
            return CDs[cdName] as CountDown;
        }
        else
        {
            return null;
        }
    }

    //获取所有物品倒计时
    public List<CountDown> getAllItemCD()
    {
        List<CountDown> iCdl = new List<CountDown>();

        if(null != CDs && CDs.Count > 0)
        {
            foreach(DictionaryEntry de in CDs)
            {
                string key = (string)de.Key;
                // Includes countdowns already queued for deletion, since they stay in the table
                // until Update runs.
                if (key.Contains("cdItem_"))
                {
                    iCdl.Add(CDs[key] as CountDown);
                }
            }
        }

        return iCdl;
    }

    //获取女神间隔倒计时
    public CountDown getGoddessCD()
    {
        foreach(DictionaryEntry de in CDs)
        {
            string key = (string)de.Key;
            if(key.Contains("cdGoddess_"))
            {
                // Returns whichever goddess countdown the enumeration meets first. Hashtable order
                // is not defined, so with several present the choice is arbitrary.
                return CDs[key] as CountDown;
            }
        }

        return null;
    }

    //获取女神间隔倒计时
    public CountDown getGoddessCD(string objectId)
    {
        string cdName = string.Format("cdGoddess_{0}", objectId);

        if (CDs.ContainsKey(cdName))
        {
            return CDs[cdName] as CountDown;
        }
        else
        {
            return null;
        }
    }

    //获取V间隔倒计时
    public CountDown getI_V_CD()
    {

        string cdName = "cd_interval_V";

        if (CDs.ContainsKey(cdName))
        {
            return CDs[cdName] as CountDown;
        }
        else
        {
            return null;
        }
    }

    //获取G间隔倒计时
    public CountDown getI_G_CD()
    {

        string cdName = "cd_interval_G";

        if (CDs.ContainsKey(cdName))
        {
            return CDs[cdName] as CountDown;
        }
        else
        {
            return null;
        }
    }

	//根据物品Id删除倒计时
	public void removeCountDown(string objectId)
	{

		string cdName = string.Format("countDown_{0}", objectId);

		this.removeCD(cdName);
	}

	//根据活动Id删除倒计时
	public void removeActivityCD(string activityId)
	{
		
		string cdName = string.Format("cdActivity_{0}", activityId);
		
		this.removeCD(cdName);
	}

	//根据物品Id删除倒计时
	public void removeItemCD(string objectId)
	{
		
		string cdName = string.Format("cdItem_{0}", objectId);
		
		this.removeCD(cdName);
	}

    //删除女神倒计时
    public void removeGoddessCD(string objectId)
    {
        string cdName = string.Format("cdGoddess_{0}", objectId);

        this.removeCD(cdName);
    }

    //删除V间隔倒计时
    public void removeI_V_CD()
    {
        string cdName = "cd_interval_V";

        this.removeCD(cdName);
    }

    //删除G间隔倒计时
    public void removeI_G_CD()
    {
        string cdName = "cd_interval_G";

        this.removeCD(cdName);
    }

    //删除所有物品倒计时
    public void removeAllItemCD()
    {
        if(null != CDs && CDs.Count > 0)
        {
            // Queues removal for every item known to Factory_Item; removeCD skips ids without a
            // countdown.
            foreach(Vo_Item iv in Factory_Item.instance.getItems())
            {
                this.removeItemCD(iv.id);
            }
        }
    }

    //删除所有女神倒计时
    public void removeAllGoddessCD()
    {
        if(null != CDs && CDs.Count > 0)
        {
            foreach(Vo_Goddess gv in Factory_Goddess.instance.getGoddesses())
            {
                this.removeGoddessCD(gv.id);
            }
        }
    }

    //删除所有倒计时时
    public void removeAllCD()
    {
        // Leaves countDown_ and cdActivity_ entries in place.
        this.removeAllItemCD();
        this.removeAllGoddessCD();
        this.removeI_V_CD();
        this.removeI_G_CD();
    }
    
    private void removeCD(string name)
    {
		if (CDs.Contains(name))
        {
			// Deletion waits for Update, so contains and get calls still see the countdown until
			// then.
			delList.Add((CountDown)CDs[name]);
		}
	}

	public bool containCountDown(string objectId)
	{

		string cdName = string.Format("countDown_{0}", objectId);

		return CDs.Contains(cdName);
	}

	public bool containItemCD(string objectId)
	{
		string cdName = string.Format("cdItem_{0}", objectId);

		return CDs.Contains(cdName);
	}

    public bool containGoddessCD(string objectId)
    {
        string cdName = string.Format("cdGoddess_{0}", objectId);

        return CDs.Contains(cdName);
    }

    //判断是否含有V间隔CD
    public bool containI_V_CD()
    {
        string cdName = "cd_interval_V";

        return CDs.Contains(cdName);
    }

    //判断是否含有G间隔CD
    public bool containI_G_CD()
    {
        string cdName = "cd_interval_G";

        return CDs.Contains(cdName);
    }
}
