/*
 * Loads vehicle definitions from the "vehicles" XML and indexes them by trimmed id. While loading,
 * it finds the highest total force, gold bonus and props bonus any vehicle reaches at its maxLevel
 * and adds those three maxima into the shared Factory_UIData vo. Factory_UIData.creatInstance must
 * therefore run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Factory_Vehicles : Factory_Base {
	 static private Factory_Base s_Instance;
	 private List<Vo_Vehicles> vehicles;
	 private Hashtable hashTable;
	 public Factory_Vehicles(){}
	 public static Factory_Vehicles instance
	 {
		 get { return (Factory_Vehicles)s_Instance;}
	 }
	 public static void creatInstance(AssetBundleRes assetBundle)
	 {
		 s_Instance = new Factory_Vehicles();
		 s_Instance.Init(assetBundle);
	 }
	 public override void Init (AssetBundleRes assetBundle)
	 {
		 // Dereferences Factory_UIData.instance up front, so a missing UIData singleton throws
		 // before any vehicle data is read.
		 Factory_UIData.instance.ToString();
		 if (vehicles == null) {
			 vehicles = new List<Vo_Vehicles>();
		 }
		 if (hashTable == null) {
			 hashTable = new Hashtable ();
		 }
		 string data = DevTools.readFileXml(assetBundle,"vehicles");
		 vehicles = (List<Vo_Vehicles>)DevTools.Deserialize(data, typeof(List<Vo_Vehicles>));

		// Maxima start at zero, so if every vehicle's total is zero or negative the amount added
		// stays 0.
		int forceMax=0;
		float goldBonusMax=0;
		float propsBonusMax=0;
		 foreach (Vo_Vehicles vo in vehicles){
			 // Ids must stay unique after trimming, or Hashtable.Add throws.
			 hashTable.Add(vo.id.Trim(),vo);

			if(vo.get_c_totalForce(vo.maxLevel)>forceMax)
			{
				forceMax = vo.get_c_totalForce(vo.maxLevel);
			}
			if(vo.get_c_totalGoldBonus(vo.maxLevel)>goldBonusMax)
			{
				goldBonusMax = vo.get_c_totalGoldBonus(vo.maxLevel);
			}
			if(vo.get_c_totalBonusProps(vo.maxLevel)>propsBonusMax)
			{
				propsBonusMax =vo.get_c_totalBonusProps(vo.maxLevel);
			}
		 }

		// Example: totals of 120 and 90 at max level add 120 to vehicle_forceMax. Because this is
		// +=, each Init call adds its maxima again.
		Factory_UIData.instance.vo.vehicle_forceMax+=forceMax;
		Factory_UIData.instance.vo.vehicle_goldBonusMax+=goldBonusMax;
		Factory_UIData.instance.vo.vehicle_propsBonusMax+=propsBonusMax;

	 }
	 
	 public List<Vo_Vehicles> getVehicles()
	 {
		 if(vehicles!=null)
		 {
			 return vehicles;
		 }
		 return null;
	 }
	 
	 /// <summary>
	 /// Both the stored keys and the query are trimmed, so ids that differ only by surrounding
	 /// spaces match.
	 /// </summary>
	 public Vo_Vehicles getVehicle(string id)
	 {
		 if (hashTable.ContainsKey (id.Trim())) {
			 return (Vo_Vehicles)hashTable[id.Trim()];
		 }
		 return null;
	 }
	 
	 private void generateVehicles()
	 {
		 Vo_Vehicles vo = new Vo_Vehicles();
		 vo.id="ZJ_1";
		 vo.name="沙滩车";
		 vo.type="Pursuit";
	 }
	
}
