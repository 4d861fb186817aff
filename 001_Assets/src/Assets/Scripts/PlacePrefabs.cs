/*
 * Leapfrogs two track segments along Z. Entering one marker moves the other segment ahead of it,
 * then replaces the collectibles group. _Zdistance starts one step ahead and grows by one step per
 * move: 2025 on bridge tracks, otherwise 430. The step is slightly more than the segment spacing
 * of 2020.1 or 426.
 */
using UnityEngine;

public class PlacePrefabs : MonoBehaviour 
{
	public Transform BridgePrefab_1;
	public Transform BridgePrefab_2;
	
	public Transform collectibles_prefab;
	int _Zdistance;
	
	
	public bool isBridgeTrack;
	
	void Start () 
	{
		if(isBridgeTrack)
		{
			_Zdistance = 2025;
		}
		else
		{
			_Zdistance = 430;
		}
	}
	
	
	void	Entered_Marker2_So_Move_Prefab1_ToNextLocation()
	{
		if(isBridgeTrack)
		{
			BridgePrefab_1.position = BridgePrefab_2.position + new Vector3(0, 0, 2020.1f);
			Place_Collectibles();
			_Zdistance +=2025;
		}
		else
		{
			BridgePrefab_1.position = BridgePrefab_2.position + new Vector3(0, 0, 426.0f);
			Place_Collectibles();
			_Zdistance +=430;
		}

	}
	
	void	Entered_Marker1_So_Move_Prefab2_ToNextLocation()
	{
		if(isBridgeTrack)
		{
			BridgePrefab_2.position = BridgePrefab_1.position + new Vector3(0, 0, 2020.1f);
			Place_Collectibles();
			_Zdistance +=2025;

		}
		else
		{
			BridgePrefab_2.position = BridgePrefab_1.position + new Vector3(0, 0, 426.0f);
			Place_Collectibles();
			_Zdistance += 430;
		}
	}
	
	void	Place_Collectibles()
	{
		// Destroy Old Collectibles
		if(GameObject.Find("_Collectibles(Clone)"))
		{
			// GameObject.Find returns one match, so only the first clone found is removed before
			// the new one spawns.
			Destroy (GameObject.Find("_Collectibles(Clone)"));
		}
		
		// Spawn New Collectibles
		Instantiate (collectibles_prefab, new Vector3(0, -0.15f, 0 + (_Zdistance)), Quaternion.identity);
	}
}
