// Stand-in for NGUI's UISprite, UIAtlas and UISpriteData (NGUI plug-in is not available here): a sprite names a picture of an atlas.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite (string name)
	{
		return string.IsNullOrEmpty(name) ? null : spriteList.Find(s => s.name == name);
	}
}

public class UISprite : UIWidget
{
	public enum Type { Simple, Sliced, Filled }

	public UIAtlas atlas;
	public string spriteName;
	public Type type;
	float mFill = 1f;

	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }

	public UISpriteData GetAtlasSprite () { return atlas != null ? atlas.GetSprite(spriteName) : null; }

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && (type == Type.Simple || type == Type.Filled)) SetDimensions(sp.width, sp.height);
	}
}
