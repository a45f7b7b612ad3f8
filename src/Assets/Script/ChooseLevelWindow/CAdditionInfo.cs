/// <summary>
/// 描述：人物信息下用于描述各种增幅信息的内容的UI元素
/// </summary>

using UnityEngine;



public class CAdditionInfo : MonoBehaviour
{

	/// <summary>
	/// SetVal writes indexes 0 to 2 directly, so the array needs at least three labels or it
	/// throws.
	/// </summary>
	public UILabel[] m_ValLabels;		//得分、金币、道具增加比例
	public CProgressBar[] m_ProBars;		//玩家的金币、得分、道具进度条

	/// <summary>
	/// Each ratio is multiplied by 100 before it is formatted with the "RBW_S9" string, so a
	/// scoreAdd of 0.25 is passed in as 25.
	/// </summary>
	public void SetVal( Vo_CallBackChange theVo )
	{
        m_ValLabels[0].text = string.Format( StrLoader.instance.getString( "RBW_S9" ), theVo.scoreAdd * 100 );
        m_ValLabels[1].text = string.Format( StrLoader.instance.getString( "RBW_S9" ), theVo.goldAdd * 100 );
        m_ValLabels[2].text = string.Format( StrLoader.instance.getString( "RBW_S9" ), theVo.propAdd * 100 );
	}

	private void playProgressScaleAni()
	{
		foreach(CProgressBar tempBar in m_ProBars)
		{
			foreach(Transform foreSprite in tempBar.m_ForeSprites)
			{
				ProgressBarScaleAni.GetInstence().startAniByScale(foreSprite.gameObject);
			}
		}
	}
}
