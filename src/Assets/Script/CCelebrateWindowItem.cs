/*
 * Renders one ranking entry: the name, the score, either a rank badge or rank text, and a face
 * picture loaded into a UITexture that is added on demand.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CCelebrateWindowItem : MonoBehaviour {
	public Vo_Top<Vo_TopData>	m_itemData;
	public UILabel  m_txt_Score;
	public UILabel  m_txt_Name;
	public UISprite m_icon_Rank;
	public Transform m_icon_Face;
	public UILabel m_txt_Rank;
	public UISprite m_bg_Item;
	public Texture2D   texture;
	public Shader shader_face;
	

	public void data2GameObj(Vo_Top<Vo_TopData> vo)
	{
		if (vo != null) {
			m_txt_Name.text = vo.playerName;

			// A score of zero or less shows the localized CFTI_S1 text and leaves the face
			// untouched.
			if (vo.score > 0) {

					m_txt_Score.text = vo.score.ToString ();
					if (!string.IsNullOrEmpty (vo.icon)) {
							// The downloaded picture is cached under the player id plus .png; with
							// no icon URL the inspector's default texture is used instead.
							PicDler.instance.DlWithCache (vo.icon, vo.playerId + ".png", delegate(WWW www) {
									StartCoroutine (loadTexture (www.texture));
							});
					} else {
							StartCoroutine (loadTexture (texture));
					}

			} else {
				m_txt_Score.text = StrLoader.instance.getString("CFTI_S1");
			}
			int index = vo.index;
			// Ranks below 4 use the sprite icon_9_{index}, so index 2 gives icon_9_2; other ranks
			// format the number into CCelebrateWindow_S1.
			if (index < 4) {
					m_icon_Rank.gameObject.SetActive (true);
					m_txt_Rank.gameObject.SetActive (false);
					m_icon_Rank.spriteName = string.Format ("icon_9_{0}", index);
			} else {
					m_icon_Rank.gameObject.SetActive (false);
					m_txt_Rank.gameObject.SetActive (true);
					m_txt_Rank.text = string.Format (StrLoader.instance.getString("CCelebrateWindow_S1"), index.ToString ());

			}
		}
	}

	private IEnumerator loadTexture (Texture2D texture)
	{
		UITexture ut = m_icon_Face.gameObject.GetComponent<UITexture> ();
		if (ut == null) {
			ut = m_icon_Face.gameObject.AddComponent<UITexture> ();
		}
		
		ut.shader = shader_face;
		// Each call moves the face another 10 units along negative z, so repeated loads
		// accumulate.
		m_icon_Face.localPosition += new Vector3 (0, 0, -10);	
		// The shader, texture and depth are set one frame apart from each other.
		yield return null;
		ut.mainTexture = texture;
		yield return null;
		ut.depth = 400;
	}



}
