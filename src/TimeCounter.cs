using UnityEngine;

/// <summary>
/// Counts the level's seconds (scaled time) while it is enabled; cameraScript turns it on when play starts and the
/// scripts turn it off when the level is complete or failed.
/// </summary>
public class TimeCounter : MonoBehaviour {

	public float seconds;

	void Update () {
		seconds += Time.deltaTime;
	}
}
