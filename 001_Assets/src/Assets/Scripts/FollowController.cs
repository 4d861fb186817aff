/*
 * Pins this object at x 0 and height 5 while tracking the followed object's z each frame, and
 * messages the game manager when it enters either marker trigger.
 */
using UnityEngine;

public class FollowController : MonoBehaviour 
{
	
	public Transform FollowObject;
	public GameObject go_GameManager ;
	
	private Transform _thisTransform;
	
	
	void Start () 
	{
		_thisTransform = transform ;
	}
	
	void Update () 
	{ 
		_thisTransform.position = new Vector3 (0, 5, FollowObject.position.z);
	}
	
	 
	void OnTriggerEnter(Collider trig)
	{ 
		// Triggers are matched by exact object name, and any other trigger sends nothing.
		if(trig.name == "Enter_Marker_2")
		go_GameManager.SendMessage("Entered_Marker2_So_Move_Prefab1_ToNextLocation"); 
		else if(trig.name == "Enter_Marker_1")
		go_GameManager.SendMessage("Entered_Marker1_So_Move_Prefab2_ToNextLocation");
	}
	
}
