/*
 * A singleton that routes an item effect by its id to the matching controller (speed, magnet,
 * shield, combo, revive, obstacle pool), raises the double-coin and double-property events, and
 * switches the coin material's color between coinColor and the color captured at Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class PropertyController : MonoBehaviour
{
	public delegate void OnGetDoubleCoinDelegate(bool bStart);

	public delegate void OnGetDoublePropertyDelegate(bool bStart);

	public Renderer coinRenderer;

	public Color coinColor;

	/// <summary>
	/// Captured in Start so ResetCoinColor can restore it. It stays the default color if
	/// coinRenderer is unset.
	/// </summary>
	private Color initialCoinColor;

	private static PropertyController _instance;

	private static Dictionary<string, int> pe;

	public static PropertyController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (PropertyController)UnityEngine.Object.FindObjectOfType(typeof(PropertyController));
			}
			return _instance;
		}
	}

	public event OnGetDoublePropertyDelegate OnGetDoubleProperty;

	public event OnGetDoubleCoinDelegate OnGetDoubleCoin;

	private void Start()
	{
		_instance = this;
		if ((bool)coinRenderer)
		{
			initialCoinColor = coinRenderer.material.color;
		}
	}

	/// <summary>
	/// Id "DJ_12" does nothing at all, not even the use-item effect. Every other id shows that
	/// effect at the FX spawn point, falling back to the player's transform. Ids with no case get
	/// only the effect, and DJ_4 and DJ_3 raise their events with true.
	/// </summary>
	public void ShowPropertyEffect(Vo_ItemEffect itemEffect)
	{
		if (itemEffect.id != "DJ_12")
		{
			Transform effectPoint = PlayerModifier.Instance.FXSpawnPoint;
			if (effectPoint == null)
			{
				effectPoint = CPlayer.Instance.transform;
			}
			EffectController.Instance.ShowUseItemEffect(effectPoint);
			switch (itemEffect.id)
			{
			case "DJ_1":
				// Speed-up also activates the blood effect.
				DoSpeedUpEffect(itemEffect);
				BloodController.Instance.ActiveEffect();
				break;
			case "DJ_2":
				DoMagnetEffect(itemEffect);
				break;
			case "DJ_5":
				DoShieldEffect(itemEffect);
				break;
			case "DJ_4":
				NotifyOnGetDoubleProperty(true);
				break;
			case "DJ_3":
				NotifyOnGetDoubleCoin(true);
				break;
			case "DJ_20":
				ComboController.Instance.ActiveEffect();
				break;
			case "DJ_25":
				Revive.Instance.ActiveEffect();
				break;
			case "DJ_26":
				CGOPool.instance.ReplaceAllObs("DJ_23");
				break;
			}
		}
	}

	private void DoMagnetEffect(Vo_ItemEffect itemEffect)
	{
		Magnet.Instance.ActiveEffect(itemEffect.actionTime);
	}

	private void DoShieldEffect(Vo_ItemEffect itemEffect)
	{
		ShieldController.Instance.ActiveEffect(itemEffect.actionTime);
	}

	/// <summary>
	/// The item's speed is passed to CPlayer.ChangeSpeed, and the speed-up visual is switched on.
	/// </summary>
	private void DoSpeedUpEffect(Vo_ItemEffect itemEffect)
	{
		CPlayer.Instance.ChangeSpeed(itemEffect.speed);
		SpeedUpController.Instance.ShowSpeedUpEffect();
	}

	public void ChangeCoinColor()
	{
		if ((bool)coinRenderer)
		{
			coinRenderer.material.color = coinColor;
		}
	}

	public void ResetCoinColor()
	{
		if ((bool)coinRenderer)
		{
			coinRenderer.material.color = initialCoinColor;
		}
	}

	public void UseProperty()
	{
	}

	/// <summary>
	/// Listeners are null-checked so an event with no subscribers is a no-op.
	/// </summary>
	public void NotifyOnGetDoubleProperty(bool bStart)
	{
		if (this.OnGetDoubleProperty != null)
		{
			this.OnGetDoubleProperty(bStart);
		}
	}

	public void NotifyOnGetDoubleCoin(bool bStart)
	{
		if (this.OnGetDoubleCoin != null)
		{
			this.OnGetDoubleCoin(bStart);
		}
	}
}
