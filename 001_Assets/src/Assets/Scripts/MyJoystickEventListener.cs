/*
 * Each frame copies the horizontal axis of this object's EasyJoystick into the skater controller's
 * joystick steering value.
 */
using UnityEngine;

public class MyJoystickEventListener : MonoBehaviour 
{
	private	EasyJoystick	_RotationJoystick;
	
	void Awake()
	{
		_RotationJoystick = GetComponent<EasyJoystick>();
	}
	
	
	public	SkaterControllerComplete 	obj_SkateController;
	
	void Update () 
	{
		obj_SkateController.JoyStick_SteerLR_Value = _RotationJoystick.JoystickAxis.x;
	}
}
