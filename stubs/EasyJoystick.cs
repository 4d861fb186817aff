// Stand-in for EasyTouch's on-screen joystick: the host sets JoystickAxis as a finger would.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public Vector2 JoystickAxis;
	public Vector2 JoystickPositionOffset;
	public float ZoneRadius = 100f;
	public float TouchSize = 50f;
}
