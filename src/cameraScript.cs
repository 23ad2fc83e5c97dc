/*
 * Runs the intro camera shot and start sequence for a level. Awake disables the follow script and
 * places the main camera at the preset for the saved level. When this animated object reaches the
 * object named Cube, the run animation stops, and camera control, joysticks, instructions, timer
 * and health bar are switched on. After that, the level's instruction panel and TimeCounter are
 * enabled.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {

	public GameObject camera;
	public GameObject[] camera1;
	public GameObject Instructions;
	public GameObject levelController;
	public GameObject timer;
	public GameObject miniMap;
	public GameObject healthBar;
	public GameObject[] joystic;

	private int decider=1;
	// Use this for initialization
	void Awake()
	{
		Time.timeScale = 1;
		camera.GetComponent<PlayerCamera> ().enabled = false;
		decider = PlayerPrefs.GetInt ("LevelNo");
		print (decider);
		// Levels 1 to 5 use preset decider-1. Any other value, including GetInt's default of 0 for
		// a missing key, uses preset 4, so camera1 needs at least five entries.
		if (decider >= 1 && decider <= 5) {
			camera.transform.position = camera1 [decider-1].transform.position;
			camera.transform.rotation = camera1 [decider-1].transform.rotation;

		}

		else
		{
			camera.transform.position = camera1[4].transform.position;
			camera.transform.rotation = camera1[4].transform.rotation;
		}
			

	}
	void Start () {
		gameObject.GetComponent<Animator> ().SetBool ("run", true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "Cube") {
			gameObject.GetComponent<Animator> ().SetBool ("run", false);
			camera.GetComponent<PlayerCamera> ().enabled = true;
			foreach (GameObject item in joystic) {
				item.gameObject.SetActive (true);
			}
			Instructions.SetActive (true);
			timer.SetActive (true);
			healthBar.SetActive (true);
			ShowLevelStart ();
			// Deactivating Cube keeps this sequence from running a second time.
			other.gameObject.SetActive (false);

		}
	}
	void ShowLevelStart()
	{
		// Chooses by ConllisionDetection.level, not the saved LevelNo. Levels 1 to 4 show
		// instruction child level-1, and level 5 shows child 5. Each case enables the TimeCounter
		// on levelController child level-1. Any other value enables nothing.
		switch (ConllisionDetection.level) {
		case 1:
			Instructions.transform.GetChild (0).transform.GetChild (0).gameObject.SetActive (true);
			levelController.transform.GetChild(0).gameObject.GetComponent<TimeCounter> ().enabled = true;
			break;
		case 2:
			Instructions.transform.GetChild (0).transform.GetChild (1).gameObject.SetActive (true);
			levelController.transform.GetChild(1).gameObject.GetComponent<TimeCounter> ().enabled = true;
			break;
		case 3:
			Instructions.transform.GetChild (0).transform.GetChild (2).gameObject.SetActive (true);
			levelController.transform.GetChild(2).gameObject.GetComponent<TimeCounter> ().enabled = true;
			break;
		case 4:
			Instructions.transform.GetChild (0).transform.GetChild (3).gameObject.SetActive (true);
			levelController.transform.GetChild(3).gameObject.GetComponent<TimeCounter> ().enabled = true;
			break;
		case 5:
			Instructions.transform.GetChild (0).transform.GetChild (5).gameObject.SetActive (true);
			levelController.transform.GetChild(4).gameObject.GetComponent<TimeCounter> ().enabled = true;
			break;
		default:
			break;
		}
	}
}
