// Stand-ins for the asset-store scripts that the GamePlay scene uses and that can't be had here: the spline mover
// (SWS), the standard third-person character, the vehicle kit (whose enums stand in src/VehicleController.cs) and
// the minimap marker. Only the members that the game calls.
using UnityEngine;

namespace SWS
{
	/// <summary>Moves the ambulance along its path once it is enabled.</summary>
	public class splineMove : MonoBehaviour { }
}

public class ThirdPersonUserControl : MonoBehaviour { }
public class ThirdPersonCharacter : MonoBehaviour { }

public class PlayerCamera : MonoBehaviour { }
public class DriveVehicle : MonoBehaviour { }

public class VehicleCamera : MonoBehaviour
{
	public static bool flag;
}

/// <summary>The vehicle kit's manager: the player gets into the vehicle and out of it.</summary>
public class GameControl : MonoBehaviour
{
	public static GameControl manager;
	public GameObject getInVehicle;
	public GameObject player;
	public GameObject mainCamera;

	void Awake()
	{
		manager = this;
	}

	/// <summary>What the getInVehicle button does.</summary>
	public void GetInVehicle()
	{
		player.GetComponent<DriveVehicle>().enabled = true;
		mainCamera.GetComponent<PlayerCamera>().enabled = false;
		mainCamera.GetComponent<VehicleCamera>().enabled = true;
		VehicleCamera.flag = true;
		getInVehicle.SetActive(false);
	}

	public void GetOutVehicle()
	{
		mainCamera.GetComponent<PlayerCamera>().enabled = true;
		mainCamera.GetComponent<VehicleCamera>().enabled = false;
		VehicleCamera.flag = false;
		player.GetComponent<DriveVehicle>().enabled = false;
	}
}

public class MapMarker : MonoBehaviour
{
	public bool isActive;
}
