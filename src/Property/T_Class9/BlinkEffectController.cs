using System.Collections;
using UnityEngine;

//an effect on the runner while an item (or the goddess) works: shown, blinking as the time runs out, hidden
public class BlinkEffectController : MonoBehaviour
{
	public GameObject effect;

	public float blinkSpace = 0.25f;

	protected bool isActive;

	public void ActiveEffect()
	{
		StopAllCoroutines();
		isActive = true;
		SetEffect(true);
	}

	public void DeactiveEffect()
	{
		StopAllCoroutines();
		isActive = false;
		SetEffect(false);
	}

	public void BlinkEffect()
	{
		if (isActive)
		{
			StopAllCoroutines();
			StartCoroutine(StartBlink());
		}
	}

	private IEnumerator StartBlink()
	{
		bool show = true;
		while (true)
		{
			show = !show;
			SetEffect(show);
			yield return new WaitForSeconds(blinkSpace);
		}
	}

	private void SetEffect(bool show)
	{
		if ((bool)effect)
		{
			effect.SetActive(show);
		}
	}
}
