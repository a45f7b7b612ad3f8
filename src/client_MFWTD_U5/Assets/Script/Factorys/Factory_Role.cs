/*
 * Loads role definitions from the roles XML and indexes them by trimmed roleId. It also adds the
 * highest force, goldBonus and propsBonus among them to the UI data maxima, so
 * Factory_UIData.instance must exist before creatInstance runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Factory_Role : Factory_Base
{
	private static Factory_Base s_Instance;
	private List<Vo_Role> roles;
	private Hashtable hashTable;
	public Factory_Role ()
	{
		
	}
	
	public static Factory_Role instance
	{
		get{
			return ((Factory_Role)s_Instance);
		}
	}
	
	public static void creatInstance( AssetBundleRes assetBundle)
	{
		s_Instance = new Factory_Role ();
		s_Instance.Init (assetBundle);
	}
	
	public override void Init( AssetBundleRes assetBundle)
	{
		if (roles == null) {
			roles = new List<Vo_Role>();
		}
		roles.Clear ();

		if (hashTable == null) {
			hashTable = new Hashtable();
		}

		string xmlContentStr = DevTools.readFileXml (assetBundle, "roles");
		
		roles = (List<Vo_Role>)DevTools.Deserialize (xmlContentStr, typeof(List<Vo_Role>));

		// The maxima start at zero, so if every value is zero or negative, zero is added.
		int f = 0;
		float g = 0;
		float p = 0;
		foreach(Vo_Role vo in roles)
		{
			// Keys are trimmed, so getRole must be given a trimmed id; a repeated id makes
			// Hashtable.Add throw.
			hashTable.Add(vo.roleId.Trim(), vo);
			if(vo.force > f)
			{
				f = vo.force;
			}
			if(vo.goldBonus > g)
			{
				g = vo.goldBonus;
			}
			if(vo.propsBonus > p)
			{
				p = vo.propsBonus;
			}
		}
		
		//最大角色属性
		Factory_UIData.instance.vo.role_forceMax += f;
		Factory_UIData.instance.vo.role_goldBonusMax += g;
		Factory_UIData.instance.vo.role_propsBonusMax += p;
	}

	/// <summary>
	/// 返回角色集合
	/// </summary>
	/// <returns>The roles.</returns>
	public List<Vo_Role> getRoles()
	{
		if(roles != null)
		{
			return roles;
		}
		return null;
	}

	/// <summary>
	/// 获取单个角色信息
	/// </summary>
	/// <returns>The role.</returns>
	/// <param name="roleId">Role identifier.</param>
	public Vo_Role getRole(string roleId)
	{
		if(hashTable.ContainsKey(roleId))
		{
			return (Vo_Role)hashTable[roleId];
		}
		return null;
	}
}
