/*
 * Tracks health and destination delivery for the current level. Vehicle or stone collisions lower
 * the static health shared with the score display, and zero health pauses time and shows the fail
 * panel. Staying in a destination trigger fills a progress image. When the image is full, the code
 * calls GameControl.manager.GetOutVehicle, shows the box, and opens the level's panel. Lights
 * toggles the light objects and the siren together.
 */
using UnityEngine;
using UnityEngine.UI;
public class levelController : MonoBehaviour {

	public Image fillImage;
	public GameObject trigger;
	public GameObject sirenSound;
	public GameObject box;
	public GameObject levelControler;

	public GameObject levelFail;
	int level = 1;

	int destinationStep;
	public GameObject[] lights;

	int lightsOff;
	void Awake () {

	}
	void Start () {

		destinationStep = 0;
		Time.timeScale = 1;
		lightsOff = 0;
		level= PlayerPrefs.GetInt ("LevelNo");
		// health is static, so it must be reset here on each scene load; score reads the same
		// field.
		score.health = 5;
		levelFail.SetActive (false);

	}

	// Update is called once per frame
	void Update () {
		// Health at or below 0 fails the level. LevelNo must be at least 1, or GetChild gets a negative
		// index.
		if (score.health <= 0) {
			Time.timeScale = 0;
			levelFail.SetActive (true);
			levelControler.transform.GetChild (level - 1).gameObject.GetComponent<TimeCounter> ().enabled = false;

		}
	}
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Vehicle" || other.gameObject.tag == "Stone") {
			// Each collision costs one point, so five hits take the reset value of 5 down to 0.
			score.health--;
		}
	}
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "destination") {
			

			fillImage.fillAmount += 0.005f;
			// Exact equality works because Image.fillAmount is clamped to 0..1, so after about 200
			// stay steps of 0.005 it holds exactly 1.
			if (fillImage.fillAmount == 1) {
				other.gameObject.SetActive (false);
				fillImage.fillAmount = 0;
				this.gameObject.transform.GetChild (0).transform.GetChild (0).transform.GetChild (2).gameObject.SetActive (false);

				// destinationStep starts at 0. The first destination shows child 0 and sets
				// destinationStep to 4. Each later one shows child 2.
				if (destinationStep == 4) {
					GameControl.manager.GetOutVehicle ();
					box.gameObject.SetActive (true);
					levelControler.transform.GetChild (ConllisionDetection.level - 1).transform.GetChild (2).gameObject.SetActive (true);
					other.gameObject.GetComponent<MapMarker> ().isActive = false;

					trigger.gameObject.SetActive (false);

				} else {
					GameControl.manager.GetOutVehicle ();
					box.gameObject.SetActive (true);
					levelControler.transform.GetChild (ConllisionDetection.level - 1).transform.GetChild (0).gameObject.SetActive (true);
					other.gameObject.GetComponent<MapMarker> ().isActive = false;
					trigger.gameObject.SetActive (false);
					destinationStep = 4;
				}
			
			}	
		}
	}
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "destination") {
			// Leaving resets the progress, so the stay must be unbroken until the bar fills.
			fillImage.fillAmount = 0;
		}
	}
	    
	public void Lights()
	{
		if (lightsOff == 0) {
			
			foreach (GameObject item in lights) {
				
				item.SetActive (false);
				// The siren is set inside the loop, so with an empty lights array it is left
				// unchanged while lightsOff still flips.
				sirenSound.SetActive (false);
		
			}
			lightsOff = 1;
		}
		else {
			foreach (GameObject item in lights) {

				item.SetActive (true);
				sirenSound.SetActive (true);
			}
			lightsOff = 0;
				
		}
	}
}
