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
	private Vector3 vectr;
	private Vector3 vectr1;
	private bool flg;
	private bool flag=true;

	int identity;
	void Awake()
	{
		// Both targets are read once in Awake; moving the person or objct later does not change
		// the path.
		vectr=person.transform.position;
		vectr1=objct.transform.position;
		agent=gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>();
	}
	// Update is called once per frame
	void Update () {
		// flag is checked first: the agent goes to the person until pickup, then after Method sets
		// flg it goes to objct.
		if(flag)
		agent.destination=vectr;
		else if(flg)
			agent.destination=vectr1;
			
	}
	void OnTriggerEnter(Collider other)
	{
			
			if(other.gameObject.tag=="person")
			{
			gameObject.GetComponent<Animator>().SetBool("person",true);
			// The collider is turned off before hiding so it cannot fire the trigger again.
			other.gameObject.GetComponent<CapsuleCollider>().enabled = false;
			other.gameObject.SetActive(false);
			flag=false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			ambulance.transform.GetChild(7).gameObject.SetActive(true);
			StartCoroutine("Method");
			}
			else if(other.gameObject.tag=="destination")
			{
				flg=false;
				gameObject.transform.GetChild(0).gameObject.SetActive(false);
				gameObject.transform.GetChild(2).gameObject.SetActive(false);
				gameObject.transform.GetChild(3).gameObject.SetActive(false);
			ambulance.gameObject.GetComponent<splineMove>().enabled = true;
			// Method and method are separate coroutines, and the name string picks between them by
			// case.
			StartCoroutine("method");
			}
	}
	
	IEnumerator Method()
	{
		yield  return new WaitForSeconds(2);
		flg=true;
		gameObject.GetComponent<Animator>().SetBool("person",false);
	}
	IEnumerator method()
	{
		yield return new WaitForSeconds(5);
			canvas.transform.FindChild("levelComplete").gameObject.SetActive(true);
			// Disabling this object stops its coroutines, so this must come last; the timer is
			// stopped on the next line.
			gameObject.SetActive(false);
		levelControl.transform.GetChild(4).gameObject.GetComponent<TimeCounter>().enabled = false;
		
	}
}
