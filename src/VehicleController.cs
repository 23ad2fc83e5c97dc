/*
 * Declares enums for vehicle state, lane, control mode, gizmo shape, player bike and car phases,
 * and traffic signals.
 */
using UnityEngine;
using UnityEngine.UI;

public enum VehicleStatus {
	EmptyOff,
	EmptyOn,
	AI,
	Player,
}

public enum WayMove {
	/// <summary>
	/// Values start at 1, so the default of 0 is not a named member.
	/// </summary>
	Center = 1,
	Right = 2,
	Left = 3
}

public enum ControlMode {
	simple = 1,
	touch = 2
}

public enum GizmoShape {
	Cube = 0,
	Sphere = 1
}

public enum PlayerBikeStatus {
	Idle = 0,
	GettingOn = 1,
	Sit = 2,
	GettingOff = 3,
	getof = 4
}

public enum PlayerCarStatus {
	Idle = 0,
	OpenDoor = 1,
	inCar = 2,
	RollDoor = 3,
	Sit = 4,
	OutCar = 5,
	CloseDoor = 6
}

public enum TrafficMode {
	Go = 1,
	Wait = 2,
	Stop = 3
}
