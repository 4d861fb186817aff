/*
 * Places this object each frame at x 0, y 83, a fixed distance along z ahead of FollowObject (400
 * by default).
 */
using UnityEngine;

public class FollowControllerEnviornment : MonoBehaviour {
	
	public Transform FollowObject;
	
	private Transform _thisTransform;
	public float distance = 400.0f;
	
	void Start () {
		_thisTransform = transform;
	}
	void Update () {
		_thisTransform.position = new Vector3(0.0f, 83.0f, FollowObject.position.z + distance);
	}
}
