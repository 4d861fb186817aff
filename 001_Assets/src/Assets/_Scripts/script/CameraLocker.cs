/*
 * Each LateUpdate copies the pose of an anchor transform onto this object. When jump-height
 * following is off and followHeight is cleared, only x, z and rotation follow and y stays where it
 * was. Start publishes the instance in the static obj_CameraLocker.
 */
using UnityEngine;

public class CameraLocker : MonoBehaviour {
	public static CameraLocker obj_CameraLocker;
	private Transform _CameraLockerPoint;
	
	private int _camMode;
	
	public Transform CameraLockerPoint_1;
	public Transform CameraLockerPoint_2;
	public Transform CameraLockerPoint_3;
	
	[HideInInspector]
	public bool followHeight;
	
	private Transform _thisTransform;
	
	public bool EnableJumpHeight;
	
	void Start () {
		_camMode = 3;
		// Sets the anchor in Start, because every LateUpdate branch reads _CameraLockerPoint.
		ChangeCamera();
		
		obj_CameraLocker = this;
		
		_thisTransform = transform;
		followHeight = true;
    }
	
	/// <summary>
	/// Selects CameraLockerPoint_1 as the anchor.
	/// </summary>
	public void ChangeCamera () {
		_CameraLockerPoint = CameraLockerPoint_1;
	}
	
	/// <summary>
	/// LateUpdate runs after all Update calls, so the camera uses the anchor's pose for the current
	/// frame.
	/// </summary>
	void LateUpdate () {
		if (EnableJumpHeight) {
			_thisTransform.position = new Vector3(_CameraLockerPoint.position.x, _CameraLockerPoint.position.y, _CameraLockerPoint.position.z);
			_thisTransform.rotation = _CameraLockerPoint.rotation;
		} else {
			if (followHeight) {
				_thisTransform.position = new Vector3(_CameraLockerPoint.position.x, _CameraLockerPoint.position.y, _CameraLockerPoint.position.z);
				_thisTransform.rotation = _CameraLockerPoint.rotation;
			} else {
				// Keeping the current y holds the camera level until followHeight is set again.
				_thisTransform.position = new Vector3(_CameraLockerPoint.position.x, _thisTransform.position.y, _CameraLockerPoint.position.z);
				_thisTransform.rotation = _CameraLockerPoint.rotation;
			}
		}
	}
}
