/*
 * Eases a Vector3 toward Target one axis at a time with Mathf.SmoothDamp, using Time.deltaTime and
 * no speed limit. Each Update call moves one step, and velocity carries each axis's speed between
 * calls.
 */
using UnityEngine;

public class SmoothDampVector3{
	
	private float smoothTime;
	private Vector3 value;
	private Vector3 velocity = Vector3.zero;
	private Vector3 target;

	public SmoothDampVector3(Vector3 value, float smoothTime){
		this.smoothTime = smoothTime;
		this.value = value;
		this.target = value;
	}

	public Vector3 Target{
		get{return target;}
		set{target = value;}
	}
	
	public Vector3 Value{
		get{return value;}
		set{this.value = value;}
	}

	public float SmoothTime{
		get{return smoothTime;}
		set{smoothTime = value;}
	}

	/// <summary>
	/// Exposed so callers can zero the speed, for instance after assigning Value directly, so the
	/// old momentum is not carried on.
	/// </summary>
	public Vector3 Velocity{
		get{return velocity;}
		set{velocity = value;}
	}

	public void Update(){
		float xValue = Mathf.SmoothDamp(this.value.x, target.x, ref velocity.x, smoothTime, Mathf.Infinity, Time.deltaTime);
		// Each axis is checked on its own, so a NaN on one axis leaves that axis unchanged while
		// the others still move.
		if(!float.IsNaN(xValue)){
			this.value.x = xValue;
		}
		float yValue = Mathf.SmoothDamp(this.value.y, target.y, ref velocity.y, smoothTime, Mathf.Infinity, Time.deltaTime);
		if(!float.IsNaN(yValue)){
			this.value.y = yValue;
		}
		float zValue = Mathf.SmoothDamp(this.value.z, target.z, ref velocity.z, smoothTime, Mathf.Infinity, Time.deltaTime);
		if(!float.IsNaN(zValue)){
			this.value.z = zValue;
		}
	}
}
