/*
 * Eases a float toward Target with Mathf.SmoothDamp, one step per Update call, keeping its speed
 * between calls in valueSpeed.
 */
using UnityEngine;

public class SmoothDampFloat{
	
	private float smoothTime;
	private float value;
	public float valueSpeed;
	private float target;

	public SmoothDampFloat(float value, float smoothTime){
		this.smoothTime = smoothTime;
		this.value = value;
		// Target starts equal to the value, so nothing moves until Target is set.
		this.target = value;
	}

	public float Target{
		get{return target;}
		set{target = value;}
	}
	
	public float Value{
		get{return value;}
		set{this.value = value;}
	}

	public float SmoothTime{
		get{return smoothTime;}
		set{smoothTime = value;}
	}

	public void Update(){
		float newValue = Mathf.SmoothDamp(this.value, target, ref valueSpeed, smoothTime);
		// A NaN step is dropped and the previous value kept.
		if(!float.IsNaN(newValue)){
			this.value = newValue;
		}
	}
}
