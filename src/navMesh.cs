/*
 * Runs an end-of-level walk. Other code sets the static startWalking flag; the next frame starts
 * the walk animation and hands over to walking. While walking, each frame sends the NavMeshAgent
 * to the target, turns off manual control and the obstacle, and pins the camera to cameraPos.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class navMesh : MonoBehaviour {
	private UnityEngine.AI.NavMeshAgent agent;
	public static bool walking = false;
	public static bool startWalking = false;
	public GameObject objct;
	public GameObject Camera;
	public GameObject canvas;
	public GameObject cameraPos;
	public GameObject levelControl;
	Vector3 target;
	public Image image;

	/// <summary>
	/// Both statics are cleared here because static values outlive a scene reload.
	/// </summary>
	void Awake(){
	
		walking = false;
		startWalking = false;
	}
	// Use this for initialization
	void Start () {
		// The target is objct's position at the moment Start runs; the startWalking branch calls
		// Start again to refresh it.
		target = (objct.transform.position);

		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();

	}
	
	// Update is called once per frame
	void Update () {



			if (walking) {

						agent.destination = target;
						gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle> ().enabled = false;
			gameObject.GetComponent <ThirdPersonUserControl>().enabled = false;
			gameObject.GetComponent <ThirdPersonCharacter>().enabled = false;
			gameObject.GetComponent <DriveVehicle>().enabled = false;
						gameObject.GetComponent <UnityEngine.AI.NavMeshAgent>().enabled = true;
						Camera.GetComponent<PlayerCamera>().enabled = false;
						Camera.transform.position = cameraPos.transform.position;
						Camera.transform.rotation = cameraPos.transform.rotation;
						StartCoroutine("CompleteLevel");
				} else {
						if (startWalking) {
				gameObject.GetComponent <UnityEngine.AI.NavMeshObstacle>().enabled = false;
								gameObject.GetComponent<Animator> ().SetBool ("walk", true);
						Start ();
						// startWalking is a one-frame trigger; it hands over to walking, which then holds
						// for every later frame.
						startWalking = false;
						walking = true;
						}
				}
		}

	IEnumerator CompleteLevel(){
	
		// After four seconds, shows the levelComplete panel, hides this object and stops the
		// TimeCounter on levelControl's third child.
		yield return new WaitForSeconds(4);
		image.gameObject.SetActive (false);
		canvas.transform.FindChild ("levelComplete").gameObject.SetActive (true);
		gameObject.SetActive (false);
		levelControl.transform.GetChild (2).gameObject.GetComponent <TimeCounter>().enabled=false;
	}
}
