/*
 * Toggles the whole GameObject by icon type; only a shown icon reads the player, so player may be
 * null when type is None.
 */
using UnityEngine;

/// <summary>
/// 被超越玩家的头像：头像贴图（由窗口按性别或网络头像载入）和名字；None 时隐藏
/// </summary>
public class CSurIconView : MonoBehaviour
{
	public enum iconType { None, Male, Female, _maleIcon = Male, _femaleIcon = Female }

	public Transform m_IconTrans;
	public UILabel m_NameLabel;

	public void SetView(iconType type, Vo_Top<Vo_TopData> player)
	{
		gameObject.SetActive(type != iconType.None);
		if (type != iconType.None) {
			m_NameLabel.text = player.playerName;
		}
	}
}
