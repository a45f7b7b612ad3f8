/*
 * Adds one run clip at start, sets its playback speed from runSpeed, and queues it to play.
 */
using UnityEngine;

public class TestAnimation : MonoBehaviour
{
	public Animation characterAnimation;

	public AnimationClip run;

	public float runSpeed;

	private void Start()
	{
		characterAnimation.AddClip(run, run.name);
		characterAnimation[run.name].speed = runSpeed;
		characterAnimation.CrossFadeQueued(run.name);
	}

	private void Update()
	{
	}
}
