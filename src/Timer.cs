/*
 * Drains a UI time bar each frame while the static running flag is set, and shows a level-fail
 * image once the bar is nearly empty. Touching or leaving trigger-tagged objects, or leaving a
 * destination, stops the drain. A HandleTrigger zone shows a child of the bike only while this
 * body stays inside it.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour {

	public Image timeBar;

	public Image levelFail;

	public GameObject bike;

	public static bool running = false;

	int level;
	// Use this for initialization

	void Start () {
		// running is static, so it is reset here and stays false until "Cube" is entered.
		running = false;
		level = PlayerPrefs.GetInt ("LevelNo");
	}
	
	// Update is called once per frame
	void Update () {

		// The fail image is activated on every frame once the bar is at or below this threshold,
		// whether or not running is set.
		if(timeBar.fillAmount <= 0.0001f)
		{
			levelFail.gameObject.SetActive (true);
		}
		if (running) {
			print ("flag...");
			if (level == 1) {
				print ("enter...1");
				// The drain is applied per frame, so time depends on frame rate: at 0.00005 a full
				// bar lasts 20000 frames, about 333 s at 60 fps. A level outside 1 to 5 never
				// drains.
				timeBar.fillAmount -= 0.00005f;
			} else if (level == 2) {
				print ("enter...2");
				timeBar.fillAmount -= 0.00008f;
			} else if (level == 3) {
				print ("enter...3");
				timeBar.fillAmount -= 0.00005f;
			} else if (level == 4) {
				print ("enter...4");
				timeBar.fillAmount -= 0.00009f;
			} else if (level == 5) {
				print ("enter...4");
				timeBar.fillAmount -= 0.00005f;
			}
		}
	}
		

	void OnTriggerEnter(Collider other)
	{
		
		if (other.gameObject.name == "Cube") {
			running = true;

		
		}
	}

	void OnCollisionStay(Collision other)
	{
		if (other.gameObject.tag == "trigger" || other.gameObject.tag == "trigger2") {
			running = false;
		}
	}


	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "HandleTrigger") {
			// The path of children 0, 0 and 2 must exist under the bike, or GetChild throws.
			bike.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive (true);
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "trigger" || other.gameObject.tag == "trigger2"|| other.gameObject.tag == "destination") {
			running = false;

		}
		else if(other.gameObject.tag == "HandleTrigger")
		{
			bike.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive (false);
		}
	}

}
