/*
 * Sets GameManager's static crash flag when a collider named Player enters this trigger.
 */
using UnityEngine;

public class WehicleCollision : MonoBehaviour 
{
	void OnTriggerEnter (Collider col)
	{
		if(col.name == "Player")
		{
			GameManager.PlayerCrashedWithVehicle = true;
		}
	}
}
