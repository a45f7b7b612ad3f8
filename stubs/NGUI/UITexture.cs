// Stand-in for NGUI's UITexture (NGUI plug-in is not available here): a widget showing one texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Shader shader;

	public override void MakePixelPerfect ()
	{
		base.MakePixelPerfect();
		if (mainTexture != null) SetDimensions(mainTexture.width, mainTexture.height);
	}
}
