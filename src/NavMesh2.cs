/*
 * Walks a NavMeshAgent to a person, then to a drop-off point. A "person" trigger hides that person
 * and starts PickUpPerson, which after 2 seconds switches the route to objct. A "destination"
 * trigger hides children and starts the ambulance's splineMove, and CompleteLevel shows
 * levelComplete 5 seconds later.
 */
using UnityEngine;
using System.Collections;
using SWS;
public class NavMesh2 : MonoBehaviour {
	private UnityEngine.AI.NavMeshAgent agent;
	public GameObject person;
	public GameObject objct;
	public GameObject canvas;
	public GameObject  ambulance;
	public GameObject levelControl;
	private Vector3 personPosition;
	private Vector3 destinationPosition;
	private bool goingToDestination;
	private bool goingToPerson=true;

	int identity;
	void Awake()
	{
		// Both targets are copied once, so moving person or objct later does not change the route.
		personPosition=person.transform.position;
		destinationPosition=objct.transform.position;
		agent=gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
	}
	// Update is called once per frame
	void Update () {
		// goingToPerson is checked first: the agent goes to the person until pickup, then after
		// PickUpPerson sets goingToDestination it goes to objct.
		if(goingToPerson)
		agent.destination=personPosition;
		else if(goingToDestination)
			agent.destination=destinationPosition;
			
	}
	void OnTriggerEnter(Collider other)
	{
			
			if(other.gameObject.tag=="person")
			{
			gameObject.GetComponent<Animator>().SetBool("person",true);
			other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
			other.gameObject.SetActive(false);
			// During the 2 second pickup both flags are false, so Update sets nothing and the
			// agent keeps its last destination.
			goingToPerson=false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			ambulance.transform.GetChild(7).gameObject.SetActive(true);
			StartCoroutine("PickUpPerson");
			}
			else if(other.gameObject.tag=="destination")
			{
				goingToDestination=false;
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				gameObject.transform.GetChild(2).gameObject.SetActive(false);
				gameObject.transform.GetChild(3).gameObject.SetActive(false);
			ambulance.gameObject.GetComponent<splineMove>().enabled = true;
			StartCoroutine("CompleteLevel");
			}
	}
	
	IEnumerator PickUpPerson()
	{
		yield  return new WaitForSeconds(2);
		goingToDestination=true;
		gameObject.GetComponent<Animator>().SetBool("person",false);
	}
	IEnumerator CompleteLevel()
	{
		yield return new WaitForSeconds(5);
			canvas.transform.FindChild("levelComplete").gameObject.SetActive(true);
			gameObject.SetActive(false);
		// Child 4 is the levelControl child that ConllisionDetection reaches as GetChild(level-1)
		// for level 5, so this stops that level's timer.
		levelControl.transform.GetChild(4).gameObject.GetComponent<TimeCounter>().enabled = false;
		
	}
}
