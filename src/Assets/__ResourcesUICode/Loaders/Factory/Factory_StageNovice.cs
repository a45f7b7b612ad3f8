/*
 * Loads the "stageNovice" XML into a list of Vo_Stage indexed by stageId. It exposes one entry,
 * the stage with id "99999", through getStageNovice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_StageNovice :Factory_Base {
	static private Factory_Base s_Instance;
	private List<Vo_Stage> stages;
	private Hashtable hashTable;
	public Factory_StageNovice()
	{
	}
	public static Factory_StageNovice instance
	{
		get { return ((Factory_StageNovice)s_Instance);}
	}
	public static void creatInstance(AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_StageNovice();
		s_Instance.Init(assetBundle);
	}

	/// <summary>
	/// Creates the containers only when they are missing, so a second Init keeps the same Hashtable
	/// and its earlier keys.
	/// </summary>
	private void initContainer()
	{
		if (stages == null) {
			stages = new List<Vo_Stage>();
		}
		if (hashTable == null) {
			hashTable = new Hashtable ();
		}
	}


	/// <summary>
	/// The parameterless Init does nothing; loading happens only through the bundle overload.
	/// </summary>
	protected override void Init ()
	{
	}

	public override void Init (AssetBundleRes assetBundle)
	{
		initContainer ();
		string data = DevTools.readFileXml(assetBundle,"stageNovice");
		stages = (List<Vo_Stage>)DevTools.Deserialize(data, typeof(List<Vo_Stage>));
		foreach (Vo_Stage vo in stages){
			hashTable.Add(vo.stageId,vo);
		}


	}



	/// <summary>
	/// Returns null when the loaded file has no stage with id "99999".
	/// </summary>
	public Vo_Stage getStageNovice()
	{
		string stageId = "99999";
		if (hashTable.ContainsKey (stageId)) {
			return (Vo_Stage)hashTable[stageId];
		}
		return null;
	}
}
