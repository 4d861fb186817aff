/*
 * Each frame it holds this object at height 18, orbits it around target at 40 degrees per second,
 * adds a small roll, and finally turns it to face target_follow.
 */
using UnityEngine;

public class GOAnim : MonoBehaviour {
	
	private Transform _thisTransform;
	
	public Transform target;
	public Transform target_follow;
	
	void Start () {
		_thisTransform = transform;
	}
	
	void Update () {
		_thisTransform.position = new Vector3(_thisTransform.position.x, 18.0f, _thisTransform.position.z);
		_thisTransform.RotateAround(target.position, Vector3.up, Time.deltaTime*40.0f);
		_thisTransform.Rotate(Vector3.forward * Time.deltaTime * 1.0f, Space.Self);
		
		_thisTransform.LookAt(target_follow);
	}
}
