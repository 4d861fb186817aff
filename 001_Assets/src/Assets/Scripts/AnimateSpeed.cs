/*
 * Slows all of this object's animation states to 0.8 speed, then replays the animation every
 * WaitTime seconds after a delay of StartTime.
 */
using UnityEngine;

public class AnimateSpeed : MonoBehaviour {
	
	public float WaitTime;
	public float StartTime;
	
	void Start () {
		foreach (AnimationState state in animation) {
			state.speed = 0.8f;
		}
		InvokeRepeating("PlayAnim",StartTime,WaitTime);
	}
	
	void PlayAnim () {
		animation.Play();
	}
}
