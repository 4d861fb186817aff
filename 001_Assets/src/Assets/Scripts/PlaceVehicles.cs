/*
 * Moves this object 400 units further along Z whenever a collider on layer 9 enters its trigger.
 */
using UnityEngine;

public class PlaceVehicles : MonoBehaviour 
{
	Transform _thisTransform;
	
	void Awake()
	{
		_thisTransform = transform;
	}
	
	void OnTriggerEnter (Collider trig)
	{
		if(trig.gameObject.layer == 9)
		{
			_thisTransform.position = _thisTransform.position + new Vector3(0, 0, 400);
		}
	}
}
