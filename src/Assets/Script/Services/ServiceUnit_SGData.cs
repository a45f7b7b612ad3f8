/*
 * Holds per-run item state: a table of collected items plus the pumped and original ids.
 * resetSGDData clears all of it.
 */
using System.Collections;

public class ServiceUnit_SGData : ServiceUnit_Base
{
	/// <summary>
	/// Maps item id to the cloneVo of the Factory_Item definition; addItem ignores ids that are
	/// already present.
	/// </summary>
	private Hashtable ht_SGD;

	private int forceMax;		//道具加分的上限值--->存储
	
	private string pumpedVID;//--->存储
	private string pumpedIID; //--->存储
	private string originalVID;//--->存储
	
	public ServiceUnit_SGData(ServiceArchive sa) : base(sa) 
	{
		this.initData();
	}
	
	private void initData()
	{
		if (ht_SGD == null)
		{
			ht_SGD = new Hashtable();
		}
	}
	
	public Hashtable getHT_SGD()
	{
		return this.ht_SGD;
	}
	
	public bool containsKey(string itemId)
	{
		return this.ht_SGD.ContainsKey(itemId);
	}
	
	public void addItem(string itemId)
	{
		if(!(this.ht_SGD.ContainsKey(itemId)))
		{
			Vo_Item vi = Factory_Item.instance.getItem(itemId);
			this.ht_SGD.Add(itemId,vi.cloneVo());
		}
	}
	
	public void clearHT_SGD()
	{
		this.ht_SGD.Clear();
		// Clearing the table also calls resetSGDGold.
		this.resetSGDGold();
	}
	
	//特殊计算 20141103*
	public float scoreBonus_DJ_19()
	{
		string nameBM = "DJ_19";
		
		if ((this.ht_SGD != null)&&(this.ht_SGD.ContainsKey(nameBM)))
		{
			// The bonus is read from the factory definition, and the result is 0 when DJ_19 has
			// not been added.
			return Factory_Item.instance.getItem(nameBM).scoreBonus;
		}
		return 0f;
	}
	
	public int getForceMax()
	{
		return forceMax;
	}
	
	//设置泵出的原始VID
	public string setOriginalVID(string vid)
	{
		this.originalVID = vid;
		return this.originalVID; 
	}
	
	//取出泵出的原始VID
	public string getOriginalVID()
	{
		return this.originalVID;
	}
	
	//设置泵出的VOID
	public string setPumpedVID(string vid)
	{
		if (vid!=null && vid.Length>0)
		{
			// pumpedVID and pumpedIID are exclusive: setting one clears the other. A null or empty
			// input changes neither and returns null.
			this.pumpedVID = vid;
			this.pumpedIID = null;
			return this.pumpedVID;
		}
		return null;
	}
	
	//设置泵出的IOID
	public string setPumpedIID(string itemid)
	{
		if (itemid!=null && itemid.Length>0)
		{
			this.pumpedIID = itemid;
			this.pumpedVID = null;
			return this.pumpedIID;
		}
			
		return null;
	}
	
	//取出泵出的VO_ID
	public string getPumpedVID()
	{
		return this.pumpedVID;
	}
	
	//取出泵出的VO_ID
	public string getPumpedIID()
	{
		return this.pumpedIID;
	}
	
	public void resetSGDData()
	{
		this.forceMax = 0;
		this.pumpedVID = null;
		this.pumpedIID = null;
		this.originalVID = null;
		this.clearHT_SGD();
	}
}
