using UnityEngine;
using System.Collections;

public class ConllisionDetection : MonoBehaviour {
	public GameObject levelControl;
	public GameObject canvas;
	public GameObject Instructions;
	public GameObject vehicleControls;
	public GameObject trigger;
	public GameObject box;
	public GameObject recusePerson;
    public GameObject joyStick;
	public GameObject miniMap;
    public GameObject mainCamera;
    public GameObject cameraPos;
	/// <summary>
	/// Static, so other scripts read the level from the last instance to run Start.
	/// </summary>
	public static int  level=1;
	public UnityEngine.UI.Image image;
	public GameObject[] FirstAidPersons;
	int patient;

	// Use this for initialization
	void Start () {
		patient=0;
		level = PlayerPrefs.GetInt("LevelNo");
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnCollisionStay(Collision other)
	{
		// OnCollisionStay runs every physics step, but hiding the trigger at once ends the
		// contact, so this branch runs once per touch.
		if(other.gameObject.tag=="trigger")
		{
			// Kinematic keeps the rescuer still during the 10 second aid animation; GiveAid undoes
			// it.
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
			image.gameObject.SetActive(true);
			other.gameObject.SetActive(false);
			gameObject.GetComponent<Animator>().SetBool("sit",true);
			box.gameObject.SetActive(false);
		// The FirstAidPersons index is not level-1 throughout: levels 3 and 4 use index level and
		// level 5 uses level+1, so the array must hold at least seven entries.
		if(level==1)
		{
			FirstAidPersons[level-1].gameObject.GetComponent<CapsuleCollider>().enabled=false;
			gameObject.transform.LookAt(levelControl.transform.GetChild(level-1).transform.GetChild(1).transform);
		}
		else if(level==2)
		{
			FirstAidPersons[level-1].gameObject.GetComponent<CapsuleCollider>().enabled=false;
			gameObject.transform.LookAt(levelControl.transform.GetChild(level-1).transform.GetChild(3).transform);
		}
		else if(level==3)
		{
			FirstAidPersons[level].gameObject.GetComponent<CapsuleCollider>().enabled=false;
			// The obstacle is turned off here, presumably so it stops carving the NavMesh while
			// the agent takes over in the level 3 branch of FinishAid.
			gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
			gameObject.transform.LookAt(levelControl.transform.GetChild(level-1).transform.GetChild(3).transform);
		}
			else if(level==4)
			{
			FirstAidPersons[level].gameObject.GetComponent<CapsuleCollider>().enabled=false;
			gameObject.GetComponent<UnityEngine.AI.NavMeshObstacle>().enabled = false;
			gameObject.transform.LookAt(levelControl.transform.GetChild(level-1).transform.GetChild(4).transform);
			}
		else if(level==5)
		{
			FirstAidPersons[level+1].gameObject.GetComponent<CapsuleCollider>().enabled=false;
			gameObject.transform.LookAt(levelControl.transform.GetChild(level-1).transform.GetChild(2).transform);
		}

			// Started by name so StopCoroutine("GiveAid") could cancel it; GiveAid finishes the aid
			// after 10 seconds.
			StartCoroutine("GiveAid");
		}
		else if(other.gameObject.tag=="trigger2")
		{
			gameObject.GetComponent<Rigidbody>().isKinematic=true;
			image.gameObject.SetActive(true);
			// patient 2 marks the second patient, and FinishAid uses it to pick the final step
			// instead of the first.
			patient=2;
			other.gameObject.SetActive(false);
			box.gameObject.SetActive(false);
			if(level==3)
			{
				// Level 3 skips the aid delay and runs the patient==2 step of FinishAid at once.
				FinishAid();
			}
			else
			{
				if(level==4) {
					gameObject.GetComponent<Animator>().SetBool("sit",true);
					FirstAidPersons[level+1].gameObject.GetComponent<CapsuleCollider>().enabled=false;
				StartCoroutine("GiveAid");
				}
				else
			 {
					gameObject.GetComponent<Animator>().SetBool("sit",true);
					FirstAidPersons[level].gameObject.GetComponent<CapsuleCollider>().enabled=false;	
				StartCoroutine("GiveAid");
			}
			}
		}




	}
	void OnCollisionExit(Collision other)
	{
		// Leaving a trigger before GiveAid runs restores the trigger and the box so aid can be
		// tried again, and stops the coroutine already started.
		if(other.gameObject.tag=="trigger"||other.gameObject.tag=="trigger2")
		{
			StopCoroutine("GiveAid");
			box.gameObject.SetActive(true);
			other.gameObject.SetActive(true);
			gameObject.GetComponent<Animator>().SetBool("sit",false);
			image.gameObject.SetActive(false);
		}

	}
	IEnumerator  GiveAid()
	{
		// Scaled time, so pausing with timeScale 0 also holds the aid timer.
		yield return new WaitForSeconds(10);
		gameObject.GetComponent<Animator>().SetBool("sit",false);
		gameObject.GetComponent<Rigidbody>().isKinematic=false;
		image.gameObject.SetActive(false);
		FinishAid();
	}
	
	/// <summary>
	/// Runs after aid ends; each level either finishes through ShowLevelComplete or shows the next
	/// goal.
	/// </summary>
	private void FinishAid()
	{
		switch(level)
		{
		case 1:
			FirstAidPersons[level-1].gameObject.GetComponent<Animator>().SetBool("stand",true);
			StartCoroutine("ShowLevelComplete");
			break;
		case 2:
			if(patient==2)
			{
				FirstAidPersons[level].gameObject.GetComponent<Animator>().SetBool("stand",true);
				StartCoroutine("ShowLevelComplete");

			}
			else
			{
				FirstAidPersons[level-1].gameObject.GetComponent<Animator>().SetBool("stand",true);
				levelControl.transform.GetChild(level-1).transform.GetChild(1).gameObject.SetActive(true);
				box.SetActive(true);

			}
			break;
		case 3:
			if(patient==2)
			{
				// navMesh is a different class from NavMesh2 in NavMesh2.cs.
				gameObject.GetComponent<navMesh>().enabled = true;
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
				navMesh.startWalking = true;
				vehicleControls.SetActive(false);
			}
			else
			{
				FirstAidPersons[level].gameObject.SetActive(false);
				gameObject.GetComponent<IkController>().ikActive=true;
				gameObject.transform.GetChild(0).gameObject.SetActive(true);
				levelControl.transform.GetChild(level-1).transform.GetChild(1).gameObject.SetActive(true);

			}
			break;
		case 4:
			if(patient==2)
			{
				FirstAidPersons[level+1].gameObject.GetComponent<Animator>().SetBool("boolian",true);
				StartCoroutine("ShowLevelComplete");

			}
			else
			{
				FirstAidPersons[level].gameObject.GetComponent<Animator>().SetBool("boolian",true);
				levelControl.transform.GetChild(level-1).transform.GetChild(1).gameObject.SetActive(true);
				Instructions.SetActive(true);
				Instructions.transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(false);
				Instructions.transform.GetChild(0).transform.GetChild(4).gameObject.SetActive(true);
				levelControl.transform.GetChild(level-1).transform.GetChild(1).gameObject.GetComponent<MapMarker>().isActive=true;
				trigger.gameObject.SetActive(true);
				levelControl.transform.GetChild(level-1).transform.FindChild("arrows").gameObject.SetActive(true);
				// The arrows are removed 15 seconds after they appear.
				Destroy(levelControl.transform.GetChild(level-1).transform.FindChild("arrows").gameObject,15);
				box.SetActive(true);
				// Switches the Arrow to point at destinations[4].
				Arrow.secondDestination=true;
				miniMap.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().enabled=false;

			}
			break;
		case 5:
			FirstAidPersons[level+1].gameObject.GetComponent<CapsuleCollider>().enabled = true;
			gameObject.GetComponent<CapsuleCollider>().enabled = true;
			mainCamera.GetComponent<PlayerCamera>().enabled = false;
            mainCamera.transform.position = cameraPos.transform.position;
            mainCamera.transform.rotation = cameraPos.transform.rotation;
			recusePerson.gameObject.SetActive(true);
			break;
			
		default:
			break;
			
		}
	}
	IEnumerator ShowLevelComplete()
	{
		// A 1 second delay before the complete screen, then the level's timer is stopped.
		yield  return new WaitForSeconds(1);
		canvas.transform.FindChild("levelComplete").gameObject.SetActive(true);
		levelControl.transform.GetChild(level-1).gameObject.GetComponent<TimeCounter>().enabled = false;
		
	}
}
