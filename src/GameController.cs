using UnityEngine;
using SWS;
public class GameController : MonoBehaviour {
	public GameObject LevelController;
	public GameObject LoadingImage;
	public GameObject camera;
	public GameObject person;
	public GameObject levelFail,levelComplete;
	public GameObject pauseDialog;
	public GameObject loading;
	public GameObject Instructions;
    public AudioClip audiobutton;
	int Level=1;
	public static int pauseState=0;

	/// <summary>
	/// Runs before Start, so both cameras are off and the level is chosen before any Start reads
	/// them.
	/// </summary>
	void Awake()
	{
		//We should stop both camera's so the scene will look clean.
		camera.GetComponent<PlayerCamera>().enabled=false;
		camera.GetComponent<VehicleCamera>().enabled=false;
		
		//to get level Number
		Level=PlayerPrefs.GetInt("LevelNo");
		//to activate the required level
		LevelController.transform.GetChild(Level-1).gameObject.SetActive(true);

	}


	// Use this for initialization
	void Start () {
		pauseState=0;
		VehicleCamera.flag=false;
	

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void Click()
	{
		Instructions.SetActive(false);
		Camera.main.transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(audiobutton);

	}

	public void LevelFail()
	{
		// timeScale 0 freezes physics and WaitForSeconds but not Update, so the cameras are also
		// turned off.
		Time.timeScale=0;
		camera.GetComponent<PlayerCamera>().enabled=false;
		VehicleCamera.flag=false;
		camera.GetComponent<VehicleCamera>().enabled=false;
		levelFail.SetActive(true);
	}
	public void LevelComplete()
	{
		camera.GetComponent<PlayerCamera>().enabled=false;
		VehicleCamera.flag=false;
		camera.GetComponent<VehicleCamera>().enabled=false;
		Time.timeScale=0;
		levelComplete.SetActive(true);
	}

	public void TimesUp()
	{
	}
	public void Pause()
	{
		Time.timeScale=0;

		if(camera.GetComponent<PlayerCamera>().enabled==true)
		{
			camera.GetComponent<PlayerCamera>().enabled=false;
			// pauseState 5 records that the player was on foot, so Resume turns the PlayerCamera
			// back on instead of driving.
			pauseState=5;
		}
		else
		{

			person.GetComponent<DriveVehicle>().enabled=false;
			VehicleCamera.flag=false;
		// The vehicle case is recorded as pauseState 0, and Resume then turns DriveVehicle back on.
		pauseState=0;
		}

		Camera.main.transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(audiobutton);
		pauseDialog.SetActive(true);
	}
	public void Resume()
	{
		Time.timeScale=1;
		// A second Pause would see PlayerCamera off and overwrite pauseState with 0, so resuming
		// would then pick driving.
		if(camera.GetComponent<PlayerCamera>().enabled==false&&pauseState==5)
		{
			camera.GetComponent<PlayerCamera>().enabled=true;
		}
		else
		{

		person.GetComponent<DriveVehicle>().enabled=true;
		}
		Camera.main.transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(audiobutton);
		pauseDialog.SetActive(false);
	}
	public void ReStart()
	{
		Camera.main.transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(audiobutton);
		// timeScale is static and survives a scene load, so it is reset before reloading.
		Time.timeScale=1;
		VehicleCamera.flag=false;
		GameControl.manager.getInVehicle.SetActive(false);
		loading.SetActive(true);
		UnityEngine.SceneManagement.SceneManager.LoadScene("GamePlay");
	}
	public void Home()
	{
		Time.timeScale=1;
		Camera.main.transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(audiobutton);
		loading.SetActive(true);
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
	}
	public void OnNext()
	{
        Camera.main.transform.GetChild(0).gameObject.GetComponent<AudioSource>().PlayOneShot(audiobutton);
        Time.timeScale=1;
        camera.GetComponent<PlayerCamera>().enabled = false;

       loading.SetActive(true);

		 UnityEngine.SceneManagement.SceneManager.LoadScene("LevelSelection");

    }
}
