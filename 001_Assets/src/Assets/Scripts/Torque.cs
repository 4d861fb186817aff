/*
 * Spins this object around the world up axis by a fixed 0.055 step each frame. Time.deltaTime is
 * not used, so the speed varies with frame rate.
 */
using UnityEngine;

public class Torque : MonoBehaviour {
	
	private Transform _thisTransform;
	private float _speed = 0.055f;
	
	void Start () {
		_thisTransform = transform;
	}
	
	void Update () {
		_thisTransform.RotateAround(Vector3.up, _speed);
	}
}
