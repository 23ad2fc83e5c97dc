using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class navMesh : MonoBehaviour {
	private UnityEngine.AI.NavMeshAgent agent;
	public static bool flag = false;
	public static bool flag1 = false;
	public GameObject objct;
	public GameObject Camera;
	public GameObject canvas;
	public GameObject cameraPos;
	public GameObject levelControl;
	Vector3 vector;
	public Image image;

	void Awake(){
	
		// Statics outlive a scene reload, so both are cleared here or a restarted level would
		// begin already finished.
		flag = false;
		flag1 = false;
	}
	// Use this for initialization
	void Start () {
		vector = (objct.transform.position);

		agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();

	}
	
	// Update is called once per frame
	void Update () {



			if (flag) {

						agent.destination = vector;
						// The obstacle is turned off so the agent on the same object can move.
						gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle> ().enabled = false;
			gameObject.GetComponent <ThirdPersonUserControl>().enabled = false;
			gameObject.GetComponent <ThirdPersonCharacter>().enabled = false;
			gameObject.GetComponent <DriveVehicle>().enabled = false;
						gameObject.GetComponent <UnityEngine.AI.NavMeshAgent>().enabled = true;
						Camera.GetComponent<PlayerCamera>().enabled = false;
						Camera.transform.position = cameraPos.transform.position;
						Camera.transform.rotation = cameraPos.transform.rotation;
						StartCoroutine("method");
				} else {
						if (flag1) {
				gameObject.GetComponent <UnityEngine.AI.NavMeshObstacle>().enabled = false;
								gameObject.GetComponent<Animator> ().SetBool ("walk", true);
						// Start runs again to re-read the target's position and agent at the
						// moment of the trigger.
						Start ();
						// flag1 is a one-frame trigger; it hands over to flag, which then holds
						// for every later frame.
						flag1 = false;
						flag = true;
						}
				}
		}

	IEnumerator method(){
	
		yield return new WaitForSeconds(4);
		image.gameObject.SetActive (false);
		canvas.transform.FindChild ("levelComplete").gameObject.SetActive (true);
		gameObject.SetActive (false);
		// This relies on TimeCounter sitting on the third child.
		levelControl.transform.GetChild (2).gameObject.GetComponent <TimeCounter>().enabled=false;
	}
}
