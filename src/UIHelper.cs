using UnityEngine;
//import UnityEngine.UI is required, if we want to use UI asset.
using UnityEngine.UI;
using Z;

public class UIHelper : MonoBehaviour {

	//This function is used to active the game object.
	public void setObjectActive(GameObject objectToBeActivated){
		// Throws if the object is null, because the name is read before SetActive.
		Debug.Log("Activating GameObject: " + objectToBeActivated.name);
		objectToBeActivated.SetActive(true);
	}

	//this function is used to deactivate the game object
	public void setActiveObjectFalse(GameObject objectToBeDeActivated){
		Debug.Log("DeActivating GameObject: " + objectToBeDeActivated.name);
		objectToBeDeActivated.SetActive(false);
	}

	//This function is used to redirect the user to google play store.
	public void RateUs(){
		Application.OpenURL(ZSettings.Instance.GetRateUsLink());
	}

	//this function is used to redirect the user to your editor page on google play.
	public void MoreApps(){
		Application.OpenURL(ZSettings.Instance.GetMoreAppsLink());
	}

    public void GooglePlus()
    {
        Application.OpenURL("https://plus.google.com/000000000000000000000");
    }
    public void FaceBook()
    {
        Application.OpenURL("https://www.facebook.com/example.studio");
    }
	public void Twitter(){
		Application.OpenURL("https://twitter.com/examplestudio");
	}

	public void OpenUrl(string url){
		// The url is passed straight to the platform with no checking.
		Application.OpenURL (url);
	}

	//function to go to the level.
	public void loadLevel(int levelNumber){
		// The index follows the Build Settings order, so reordering scenes changes which level
		// loads.
		Application.LoadLevel(levelNumber);
	}

	public void loadLevel(string levelName){
		Application.LoadLevel(levelName);
	}

	public void PlayOnShot(AudioClip m_audioClip)
	{
	}

	// Use this for initialization
	void Start () {

	}

	public void ExitGame(){
		Application.Quit();
	}

	// Update is called once per frame
	void Update () {
		
	}

	public void SoundVolume(Slider m_SoundSlider)
	{

	}

	public void MusicVolume(Slider m_MusicSlider)
	{

	}

	public void SoundToggleButton(Toggle m_toggle)
	{

	}
	public void MusicToggleButton(Toggle m_toggle)
	{

	}

}
