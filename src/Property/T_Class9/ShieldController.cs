/*
 * A singleton for the player's shield. ActiveEffect adds to the duration, restores the renderer
 * color and switches shieldEffect on. DeactiveEffect clears the state and switches it off.
 * ShowShield and HideShield manage a separate spawned copy of shieldEffect at a given point.
 * BlinkEffect pulses the color between the initial color and black, and StartShield waits out the
 * duration before deactivating.
 */
using System.Collections;
using UnityEngine;

public class ShieldController : MonoBehaviour
{
	public GameObject shieldEffect;

	public Collider coverCollider;

	public Renderer effectRenderer;

	[HideInInspector]
	public OnTriggerObject coverColliderTrigger;

	/// <summary>
	/// This accumulates across activations until DeactiveEffect zeroes it: 5 and then 3 gives 8.
	/// </summary>
	private float duration;

	private bool isInShield;

	private Color initialColor;

	private GameObject curShieldModel;

	private static ShieldController _instance;

	public float blinkSpace = 0.5f;

	public string colorName = "_Color";

	public static ShieldController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (ShieldController)UnityEngine.Object.FindObjectOfType(typeof(ShieldController));
			}
			return _instance;
		}
	}

	public bool IsInShield
	{
		get
		{
			return isInShield;
		}
	}

	private void Awake()
	{
		_instance = this;
		// The color is read under colorName, and effectRenderer must be assigned. It lets
		// ActiveEffect undo a blink.
		initialColor = effectRenderer.material.GetColor(colorName);
		isInShield = false;
		duration = 0f;
		if ((bool)coverCollider)
		{
		}
	}

	public void ShowShield(Transform spawnPoint)
	{
		if (!(shieldEffect == null) && !(spawnPoint == null))
		{
			// Any earlier copy is removed first, so only one spawned shield exists.
			HideShield();
			GameObject shield = UnityEngine.Object.Instantiate(shieldEffect, spawnPoint.position, Quaternion.identity) as GameObject;
			if ((bool)shield)
			{
				shield.transform.parent = spawnPoint;
				curShieldModel = shield;
			}
		}
	}

	public void HideShield()
	{
		if ((bool)curShieldModel)
		{
			curShieldModel.SetActive(false);
			UnityEngine.Object.DestroyObject(curShieldModel);
		}
	}

	public void ActiveEffect(float actionTime)
	{
		duration += actionTime;
		// Stops a running blink or timer before the color is restored.
		StopAllCoroutines();
		effectRenderer.material.SetColor(colorName, initialColor);
		if (!isInShield)
		{
			isInShield = true;
			if ((bool)shieldEffect)
			{
				shieldEffect.SetActive(true);
			}
		}
	}

	public void DeactiveEffect()
	{
		duration = 0f;
		isInShield = false;
		if ((bool)shieldEffect)
		{
			shieldEffect.SetActive(false);
		}
		StopAllCoroutines();
	}

	public void BlinkEffect()
	{
		StartCoroutine(StartBlink());
	}

	private IEnumerator StartBlink()
	{
		float changeSpeed = 1f;
		float aValue = 0f;
		Color newColor = effectRenderer.material.GetColor(colorName);
		float maxValue = newColor.a;
		while (true)
		{
			float fadeTime = blinkSpace;
			float fadeMax = fadeTime;
			// changeSpeed starts at 1 and is flipped before each half-cycle, so the first half
			// uses the -1 branch. fadeTime/fadeMax falls from 1 toward 0, so that half goes from
			// black to the initial color, and the next half reverses it.
			changeSpeed *= -1f;
			while (fadeTime > 0f)
			{
				if (changeSpeed == -1f)
				{
					aValue = Mathf.InverseLerp(0f, maxValue, fadeTime / fadeMax);
					newColor = Color.Lerp(initialColor, Color.black, fadeTime / fadeMax);
				}
				else
				{
					aValue = Mathf.InverseLerp(maxValue, 0f, fadeTime / fadeMax);
					newColor = Color.Lerp(Color.black, initialColor, fadeTime / fadeMax);
				}
				newColor.a = aValue;
				effectRenderer.material.SetColor(colorName, newColor);
				fadeTime -= Time.deltaTime;
				yield return null;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Waits until the elapsed time reaches duration, then deactivates the shield.
	/// </summary>
	private IEnumerator StartShield()
	{
		float startTime = Time.time;
		while (Time.time - startTime < duration)
		{
			yield return null;
		}
		DeactiveEffect();
		yield return null;
	}

	private void OnCoverColliderEnter(Collider collider)
	{
	}
}
