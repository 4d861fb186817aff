/*
 * Keeps a barrier that only moves forward. It records the highest z it has reached, and whenever
 * the player's z passes that mark it jumps to x 0, y 4, two units behind the player.
 */
using UnityEngine;

public class BackStopper : MonoBehaviour {
	
	public Transform Player;
	
	private Transform _thisTransform;
	private float _previousZ;
	
	void Start () {
		_thisTransform = transform;
		_previousZ = _thisTransform.position.z;
	}
	
	void Update () {
		if (_previousZ < _thisTransform.position.z) {
			_previousZ = _thisTransform.position.z;
		}
		
		if (Player.position.z > _previousZ) {
			_thisTransform.position = new Vector3(0.0f, 4.0f, Player.position.z - 2.0f);
		}
	}
}
