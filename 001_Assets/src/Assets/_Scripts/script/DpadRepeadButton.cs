/*
 * Repeats a message while the button is held. A press schedules the first fire one interval ahead,
 * and each frame past that time sends FunctionName to Target and schedules the next.
 */
using UnityEngine;

public class DpadRepeadButton : MonoBehaviour {
	private bool mIsPressed = false;
	private float mNextClick = 0f;
	
	public GameObject Target;
	public string FunctionName;
	public float interval = 0.25f;
	
	void OnPress(bool isPressed) {
		mIsPressed = isPressed;
		// Uses realtimeSinceStartup, so repeats continue even when Time.timeScale is 0.
		mNextClick = Time.realtimeSinceStartup + interval;
	}
	
	void Update() {
		if (mIsPressed && Time.realtimeSinceStartup > mNextClick) {
			mNextClick = Time.realtimeSinceStartup + interval;
			Target.SendMessage(FunctionName);
		}
	}
}
