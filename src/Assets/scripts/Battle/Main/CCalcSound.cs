/*
 * Throttles by time only, whatever soundId is passed; starting at MinValue lets the first call
 * through.
 */
using UnityEngine;

//同一音效的节流:距上次放不到interval秒就不放(返回null)
public class CCalcSound
{
	private float lastTime = float.MinValue;

	public string CalcSound(string soundId, float interval)
	{
		if (Time.time - lastTime < interval)
		{
			return null;
		}
		lastTime = Time.time;
		return soundId;
	}
}
