/*
 * Each test plays one job through the example: Play reloads GamePlay at a level and feeds commands
 * to Host.Do, and the helpers read the rebuilt scene through Host.Find. A reload clears the
 * objects but not statics such as score.health, Timer.running, VehicleCamera.flag, Time.timeScale
 * or PlayerPrefs. The host and EngineLoop also keep one shared state, so parallel runs are
 * switched off. Frame counts follow the host's 60 frames per second.
 */
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;
using Z;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The jobs of shared/JOBS.md, each played through the example's scene and commands.</summary>
public class JobTests
{
	/// <summary>
	/// Reaches the start point, gets into the vehicle, stays 205 frames in the Destination trigger
	/// and touches the patient. Job5 shows that 100 frames fill the bar to 0.5, so about 200
	/// complete the drive and 205 leave a margin.
	/// </summary>
	static readonly string[] ToPatient = { "enter Player Cube", "click GameControl GetInVehicle", "stay Bike Destination 205", "touch Player Patient" };
	/// <summary>
	/// Host.Start reloads the scene, so every Play starts from a fresh build at that level; the
	/// result is all the printed text.
	/// </summary>
	static string Play(int level, params string[] commands) => Host.Start(level) + string.Concat(commands.Select(Host.Do));
	static GameObject Find(string name) => Host.Find(name);
	/// <summary>
	/// Reads the object's own active flag, not its hierarchy state; a name that matches no object
	/// throws here.
	/// </summary>
	static bool On(string name) => Find(name).activeSelf;
	static bool Enabled<T>(string name) where T : Behaviour => Find(name).GetComponent<T>().enabled;
	static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;
	static bool Bool(string name, string parameter) => Find(name).GetComponent<Animator>().GetBool(parameter);
	/// <summary>
	/// Compared as text because Vector3.ToString rounds to two decimals, so small float differences
	/// in the rotation do not fail the test.
	/// </summary>
	static string Toward(string from, string to) => (Find(to).transform.position - Find(from).transform.position).normalized.ToString();

	[Fact]
	public void Job1_StartsTheChosenLevel()
	{
		// Set to 0 first because statics outlive the reload, so reading 5 afterwards shows that
		// starting the level sets it.
		score.health = 0;
		Play(3);
		Assert.False(Enabled<PlayerCamera>("MainCamera"));
		Assert.False(Enabled<VehicleCamera>("MainCamera"));
		Assert.True(On("Levels/Level3"));
		Assert.Equal(Find("Intro3").transform.position, Find("MainCamera").transform.position);
		Assert.Equal(5, score.health);
		Assert.False(On("levelFail"));
		Assert.Equal("Health : 5", Find("Health").GetComponent<Text>().text);
		Assert.True(Bool("Player", "run"));
	}

	[Fact]
	public void Job1_OutOfRangeLevelUsesTheFifthSpotAndLogsTheError()
	{
		// Level 0 makes GetChild throw during GameController.Awake; EngineLoop logs the exception
		// and goes on, so the scene still runs with no level on.
		Assert.Contains("UnityException: Transform child out of bounds (GameController.Awake)", Play(0));
		Assert.Equal(Find("Intro5").transform.position, Find("MainCamera").transform.position);
		Assert.DoesNotContain(Enumerable.Range(1, 5), n => On("Level" + n));
	}

	[Fact]
	public void Job2_ReachingTheStartPointHandsOverAndStartsTheTimer()
	{
		Play(5, "enter Player Cube", "wait 1");
		Assert.False(Bool("Player", "run"));
		Assert.True(Enabled<PlayerCamera>("MainCamera"));
		Assert.All(new[] { "JoystickLeft", "JoystickRight", "Instructions", "timer", "healthBar", "Page5" }, n => Assert.True(On(n)));
		Assert.True(Enabled<TimeCounter>("Level5"));
		Assert.True(Find("Level5").GetComponent<TimeCounter>().seconds > 0.9f);
		Assert.False(On("Cube"));
		// The enter command runs one frame and "wait 1" runs 60 more. At level 5's drain of
		// 0.00005 per frame, those 61 frames leave 1 - 0.00305 = 0.99695.
		Assert.Equal(1 - 61 * 0.00005f, Fill("TimeBar"), 4);
	}

	[Fact]
	public void Job3_TimeBarDrainsAtTheLevelsRate()
	{
		// The drain per frame for levels 1, 2 and 4.
		foreach (var (level, rate) in new[] { (1, 0.00005f), (2, 0.00008f), (4, 0.00009f) }) {
			Play(level, "enter Player Cube", "wait 1");
			Assert.Equal(1 - 61 * rate, Fill("TimeBar"), 4);
		}
	}

	[Fact]
	public void Job3_TimeBarStopsOnExitAndPatientContact_HandleShowsTheHint()
	{
		// Leaving the destination trigger stops the drain. running is then forced back on, so the
		// check below shows that the patient contact is what stops it.
		Play(1, "enter Player Cube", "exit Player Destination");
		var fill = Fill("TimeBar");
		Host.Do("wait 1");
		Assert.Equal(fill, Fill("TimeBar"));
		Timer.running = true;
		Host.Do("touch Player Patient");
		Assert.False(Timer.running);
		Host.Do("stay Player Handle");
		Assert.True(On("Bike/Body/Handlebar/Hint"));
		Host.Do("exit Player Handle");
		Assert.False(On("Hint"));
	}

	[Fact]
	public void Job3_EmptyTimeBarShowsTheFailPanel()
	{
		// At 0.00009 a frame the bar lasts about 11111 frames. After 10801 it still holds 1 -
		// 0.97209 = 0.02791, and six more seconds (360 frames) empty it.
		Play(4, "enter Player Cube", "wait 180");
		Assert.False(On("levelFail"));
		Host.Do("wait 6");
		Assert.True(On("levelFail"));
	}

	[Fact]
	public void Job4_VehicleAndStoneHitsTakeHealthUntilTheLevelFails()
	{
		// Car and Stone hits each take one point from 5 and a hit on Handle takes none, leaving 3;
		// the second Play starts again at 5, and five hits end the level.
		Play(2, "enter Player Cube", "hit Bike Car", "hit Bike Stone", "hit Bike Handle");
		Assert.Equal(3, score.health);
		Assert.Equal("Health : 3", Find("Health").GetComponent<Text>().text);
		Play(2, "enter Player Cube", "hit Bike Car", "hit Bike Car", "hit Bike Car", "hit Bike Car", "hit Bike Stone");
		Assert.Equal(0, Time.timeScale);
		Assert.True(On("levelFail"));
		Assert.False(Enabled<TimeCounter>("Level2"));
	}

	[Fact]
	public void Job5_DrivingToTheDestinationAndGettingOut()
	{
		// 100 frames in the trigger fill the bar halfway.
		Play(1, "enter Player Cube", "click GameControl GetInVehicle", "stay Bike Destination 100");
		Assert.True(Enabled<DriveVehicle>("Player"));
		Assert.True(Enabled<VehicleCamera>("MainCamera") && VehicleCamera.flag);
		Assert.False(Enabled<PlayerCamera>("MainCamera") || On("getInVehicle"));
		Assert.Equal(0.5f, Fill("FillBar"), 3);
		Host.Do("exit Bike Destination");
		Assert.Equal(0, Fill("FillBar"));
		// Kept before the drive ends, because once this Destination is off, Find would prefer
		// another active one.
		var destination = Find("Destination");
		Host.Do("stay Bike Destination 205");
		Assert.False(destination.activeSelf || destination.GetComponent<MapMarker>().isActive);
		Assert.True(Enabled<PlayerCamera>("MainCamera"));
		Assert.False(Enabled<VehicleCamera>("MainCamera") || VehicleCamera.flag || Enabled<DriveVehicle>("Player"));
		Assert.True(On("box") && On("Levels/Level1/Spot0"));
		Assert.False(On("Handle"));
		Assert.Equal(0, Fill("FillBar"));
	}

	[Fact]
	public void Job6_FirstAidCompletesLevel1()
	{
		Play(1, ToPatient);
		Assert.True(Bool("Player", "sit") && On("AidImage") && Find("Player").GetComponent<Rigidbody>().isKinematic);
		// 600 frames make the victim stand but leave the level open; the next 60 complete it.
		Host.Do("wait 10");
		Assert.True(Bool("Victim0", "stand"));
		Assert.False(On("levelComplete"));
		Host.Do("wait 1");
		Assert.True(On("Canvas/levelComplete"));
		Assert.False(Enabled<TimeCounter>("Level1"));
	}

	[Fact]
	public void Job6_LeavingThePatientEarlyRestoresBoxTriggerAndImage()
	{
		Play(1, ToPatient.Append("leave Player Patient").ToArray());
		Assert.True(On("box") && On("Patient"));
		Assert.False(On("AidImage") || Bool("Player", "sit"));
	}

	[Fact]
	public void Job6_Level2AidsBothPatients()
	{
		// "wait 11" covers the 10 plus 1 seconds that Job6_FirstAidCompletesLevel1 needs for one
		// aid.
		Play(2, ToPatient.Append("wait 11").ToArray());
		Assert.True(Bool("Victim1", "stand") && On("Levels/Level2/Spot1") && On("box"));
		Assert.False(On("levelComplete"));
		Host.Do("touch Player Patient2");
		Host.Do("wait 11");
		Assert.True(Bool("Victim2", "stand") && On("levelComplete"));
	}

	[Fact]
	public void Job6_Level4ShowsTheNextGoalThenTheSecondDestinationAndPatient()
	{
		Play(4, ToPatient.Append("wait 11").ToArray());
		var goal = Find("Levels/Level4/Spot1");
		Assert.True(Bool("Victim4", "boolian") && On("Page4") && goal.activeSelf && goal.GetComponent<MapMarker>().isActive);
		Assert.True(On("Handle") && On("arrows") && On("box") && Arrow.secondDestination);
		Assert.False(On("Page3") || Find("Map").GetComponent<Image>().enabled);
		// The arrow has turned toward the second goal, Level4's Spot1.
		Assert.Equal(Toward("Arrow", "Levels/Level4/Spot1"), Find("Arrow").transform.forward.ToString());
		Host.Do("click GameControl GetInVehicle");
		// "Spot1" resolves to Level4's because Find puts active objects first and the other levels
		// are off.
		Host.Do("stay Bike Spot1 205");
		Assert.True(On("Levels/Level4/Spot2"));
		Assert.False(goal.activeSelf || goal.GetComponent<MapMarker>().isActive || On("Handle"));
		Host.Do("touch Player Patient2");
		Host.Do("wait 11");
		Assert.True(Bool("Victim5", "boolian") && On("levelComplete"));
		// A destroyed object leaves EngineLoop.objects, so Find gives null.
		Assert.Null(Find("arrows"));
	}

	[Fact]
	public void Job7_Level3CarriesThePatientThenWalksBack()
	{
		Play(3, ToPatient.Append("wait 11").ToArray());
		var animator = Find("Player").GetComponent<Animator>();
		Assert.False(On("Victim3"));
		Assert.True(On("Stretcher") && Find("Player").GetComponent<IkController>().ikActive);
		Assert.Equal(Find("RightHandle").transform.position, animator.GetIKPosition(AvatarIKGoal.RightHand));
		Assert.Equal(Find("WalkTarget").transform.position, animator.GetLookAtPosition());
		// Removing the right-hand target and moving the left one checks that IK carries on without
		// a target and follows a moved one.
		Find("Player").GetComponent<IkController>().rightHandObj = null;
		Find("LeftHandle").transform.position = new Vector3(1, 2, 3);
		// "wait 0.1" runs 6 frames; any exception thrown in them would be logged into this output.
		Assert.DoesNotContain("Exception", Host.Do("wait 0.1"));
		Assert.Equal(new Vector3(1, 2, 3), animator.GetIKPosition(AvatarIKGoal.LeftHand));
		Host.Do("touch Player Patient2");
		Host.Do("wait 1");
		Assert.True(Bool("Player", "walk") && Enabled<NavMeshAgent>("Player"));
		Assert.Equal(Find("WalkTarget").transform.position, Find("Player").GetComponent<NavMeshAgent>().destination);
		Assert.Equal(Find("CameraPos").transform.position, Find("MainCamera").transform.position);
		// The agent walks 3.5 units a second straight at its target, so four more seconds cover up
		// to 14 units of the grid.
		Host.Do("wait 4");
		Assert.True(On("levelComplete"));
		Assert.False(On("Player") || Enabled<TimeCounter>("Level3"));
	}

	[Fact]
	public void Job8_Level5RescuerBringsThePersonToTheAmbulance()
	{
		Play(5, ToPatient.Append("wait 11").ToArray());
		Assert.True(On("Rescuer") && Find("Person").GetComponent<CapsuleCollider>().enabled);
		Assert.Equal(Find("CameraPos").transform.position, Find("MainCamera").transform.position);
		var agent = Find("Rescuer").GetComponent<NavMeshAgent>();
		Assert.Equal(Find("Person").transform.position, agent.destination);
		Host.Do("enter Rescuer Person");
		Assert.False(On("Person"));
		Assert.True(On("Ambulance/Part7") && On("Rescuer/Carry0"));
		Host.Do("wait 3");
		Assert.Equal(Find("Destination").transform.position, agent.destination);
		Host.Do("enter Rescuer Destination");
		Assert.True(Enabled<splineMove>("Ambulance"));
		Host.Do("wait 6");
		Assert.True(On("levelComplete"));
		Assert.False(On("Rescuer") || Enabled<TimeCounter>("Level5"));
	}

	[Fact]
	public void Job9_ArrowPointsAtTheLevelsDestinationOrStays()
	{
		Play(5);
		Assert.Equal(Toward("Arrow", "Levels/Level5/Destination"), Find("Arrow").transform.forward.ToString());
		Play(0);
		Assert.Equal(Vector3.forward, Find("Arrow").transform.forward);
	}

	[Fact]
	public void Job10_PauseAndResumeOnFootAndWhileDriving()
	{
		// The button sound is printed by AudioSource, so it shows in the output of the Pause
		// click.
		Assert.Contains("sound: button", Play(1, "enter Player Cube", "click GameController Pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(On("pauseDialog"));
		Assert.False(Enabled<PlayerCamera>("MainCamera"));
		Host.Do("click GameController Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Enabled<PlayerCamera>("MainCamera"));
		Assert.False(On("pauseDialog"));
		// Paused while driving, the vehicle control is disabled, and resuming gives it back
		// instead of the on-foot camera.
		Host.Do("click GameControl GetInVehicle");
		Host.Do("click GameController Pause");
		Assert.False(Enabled<DriveVehicle>("Player"));
		Host.Do("click GameController Resume");
		Assert.True(Enabled<DriveVehicle>("Player"));
		Assert.False(Enabled<PlayerCamera>("MainCamera"));
	}

	[Fact]
	public void Job11_LevelButtons()
	{
		Assert.Contains("sound: button", Play(1, "enter Player Cube", "hit Bike Car", "click GameController Click"));
		Assert.False(On("Instructions"));
		Host.Do("click GameController LevelFail");
		Assert.True(On("levelFail") && Time.timeScale == 0);
		Assert.False(Enabled<PlayerCamera>("MainCamera") || Enabled<VehicleCamera>("MainCamera"));
		Host.Do("click GameController LevelComplete");
		Assert.True(On("levelComplete"));
		// Held across the restart: this is the old scene's object, while On below finds the
		// rebuilt one.
		var button = Find("getInVehicle");
		Host.Do("click GameController ReStart");
		Host.Do("wait 0.1");
		Assert.False(button.activeSelf);
		Assert.True(On("getInVehicle") && On("Cube") && Time.timeScale == 1);
		Assert.Equal("Health : 5", Find("Health").GetComponent<Text>().text);
		// MainMenu is not a scene the host builds, so the load is only printed, and the current
		// scene with its loading panel stays.
		Assert.Contains("LoadScene: MainMenu", Host.Do("click GameController Home"));
		Assert.True(On("loading"));
		Assert.Contains("LoadScene: LevelSelection", Host.Do("click GameController OnNext"));
	}

	[Fact]
	public void Job12_LightsAndSirenToggle()
	{
		// The lights and siren start on, so the first click turns them off.
		Play(1, "click Bike Lights");
		Assert.False(On("Light0") || On("Light1") || On("Siren"));
		Host.Do("click Bike Lights");
		Assert.True(On("Light0") && On("Light1") && On("Siren"));
	}

	[Fact]
	public void Job13_MenuHelperButtons()
	{
		ZSettings.Instance.SetMoreAppLink_Android("https://example.com/more");
		Assert.Contains("Activating GameObject: box", Play(1, "click Canvas setObjectActive box"));
		Assert.True(On("box"));
		Assert.Contains("DeActivating GameObject: box", Host.Do("click Canvas setActiveObjectFalse box"));
		Assert.False(On("box"));
		// Each method is clicked in its own command and runs one frame; "Nothing" matches no
		// method and gives the host's error line.
		var printed = string.Concat(new[] { "RateUs", "MoreApps", "GooglePlus", "FaceBook", "Twitter", "OpenUrl https://example.com/u",
			"loadLevel 2", "loadLevel MainMenu", "ExitGame", "Nothing" }.Select(m => Host.Do("click Canvas " + m)));
		foreach (var line in new[] { "OpenURL: " + ZSettings.Instance.GetRateUsLink(), "OpenURL: https://example.com/more",
			"OpenURL: https://plus.google.com/", "OpenURL: https://www.facebook.com/", "OpenURL: https://twitter.com/",
			"OpenURL: https://example.com/u", "LoadScene: 2", "LoadScene: MainMenu", "Quit", "no script of Canvas has a method Nothing" })
			Assert.Contains(line, printed);
		Assert.Equal("no object named Nobody\n", Host.Do("click Nobody Lights"));
	}

	[Fact]
	public void Job14_SettingsAreOneObjectAndReadBack()
	{
		// Instance returns the same object each time, so values set through it can be read back.
		Assert.Same(ZSettings.Instance, ZSettings.Instance);
		ZSettings.Instance.SetRateLink_Android("market://rate");
		ZSettings.Instance.SetRateLink_iOS("itms://rate");
		ZSettings.Instance.SetAdMobBannerId_Android("banner");
		Assert.Equal("market://rate", ZSettings.Instance.GetRateUsLink());
		Assert.Equal("itms://rate", ZSettings.Instance.GetRateLink_iOS());
		Assert.Equal("banner", ZSettings.Instance.GetAdMobBannerId());
	}
}
