/*
 * Once BlinkShield starts it, this fades the alpha of the renderer's _TintColor back and forth
 * without end, each half-cycle lasting blinkSpace seconds.
 */
using System.Collections;
using UnityEngine;

public class Shield : MonoBehaviour
{
	public Renderer effectRenderer;

	public float blinkSpace = 0.5f;

	private Color initialColor;

	private void Start()
	{
		initialColor = effectRenderer.material.GetColor("_TintColor");
	}

	public void BlinkShield()
	{
		StartCoroutine(StartBlink());
	}

	/// <summary>
	/// The loop has no exit, so only stopping the coroutine or disabling the object ends it.
	/// InverseLerp clamps to 0–1, so the alpha can exceed maxValue.
	/// </summary>
	private IEnumerator StartBlink()
	{
		float changeSpeed = 1f;
		float aValue = 0f;
		Color newColor = effectRenderer.material.GetColor("_TintColor");
		float maxValue = newColor.a;
		while (true)
		{
			float fadeTime = blinkSpace;
			float fadeMax = fadeTime;
			changeSpeed *= -1f;
			while (fadeTime > 0f)
			{
				if (changeSpeed == -1f)
				{
					aValue = Mathf.InverseLerp(0f, maxValue, fadeTime / fadeMax);
				}
				else
				{
					aValue = Mathf.InverseLerp(maxValue, 0f, fadeTime / fadeMax);
				}
				newColor.a = aValue;
				effectRenderer.material.SetColor("_TintColor", newColor);
				fadeTime -= Time.deltaTime;
				yield return null;
			}
			yield return null;
		}
	}
}
