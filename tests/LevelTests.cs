/*
 * Checks the level set-up, countdown, guide arrow and end-screen scripts. Each script reads the
 * Level pref and others at start, so every case sets its prefs before building components or
 * running the first frame. Scene changes are read back through Application.loadedLevelName, which
 * stays null until a script loads a level, and opened links through Application.openedURL.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest {
	[Theory]
	[InlineData(3, true)]
	[InlineData(4, false)]
	public void LevelSetUp_ActivatesOnlyThisLevelsCameraVehicleAndObjective(int level, bool mud) {
		PlayerPrefs.SetInt("Level", level);
		GameObject[] cameras = Enumerable.Range(1, 4).Select(i => Make("Camera" + i)).ToArray();
		GameObject[] cars = Enumerable.Range(1, 4).Select(i => Make("Car" + i)).ToArray();
		GameObject[] objectives = Enumerable.Range(1, 4).Select(i => Make("Objective" + i)).ToArray();
		// The object is built inactive and switched on only after its arrays are set, so code run
		// on activation already sees them.
		GameObject setUp = Make("VehicleSelection", active: false);
		VehicleSelection selection = setUp.AddComponent<VehicleSelection>();
		selection.CamraChanging = cameras;
		selection.Level_Car = cars;
		setUp.SetActive(true);
		Make("Level_Cargo").AddComponent<Level_Cargo>().Level_Objectives = objectives;
		GameObject environment = Make("Environment");
		GameObject props = Make("Props", parent: environment);
		Make("Road", parent: props);
		// Mud starts in the opposite of its expected state, so the final check proves that
		// enableComponent switched it: on for level 3, off for level 4.
		GameObject mudPrefab = Make("Mud", parent: props, active: !mud);
		environment.AddComponent<enableComponent>();
		Engine.Frame(0.1f);
		for (int i = 0; i < 4; i++) {
			Assert.Equal(i == level - 1, cameras[i].activeSelf);
			Assert.Equal(i == level - 1, cars[i].activeSelf);
			Assert.Equal(i == level - 1, objectives[i].activeSelf);
		}
		Assert.Equal(mud, mudPrefab.activeSelf);
	}

	/// <summary>
	/// Level 1 runs for 5 minutes and level 5 for 8. Worked for level 1: one 1 s frame shows 4 :
	/// 59, and 298 more leave 1 s, shown unpadded as 0 : 1. The next frame reaches zero, loads
	/// LevelEnd and records GameOver with timeUp set to 1.
	/// </summary>
	[Theory]
	[InlineData(1, 5)]
	[InlineData(5, 8)]
	public void Timer_CountsDownAndEndsTheLevelAtZero(int level, int minutes) {
		PlayerPrefs.SetInt("Level", level);
		Text text = Make("Timer").AddComponent<Text>();
		text.gameObject.AddComponent<Timer>();
		Engine.Frame(1f);
		Assert.Equal((minutes - 1) + " : 59", text.text);
		Frames(minutes * 60 - 2, 1f);
		Assert.Equal("0 : 1", text.text);
		Assert.Null(Application.loadedLevelName);
		Engine.Frame(1f);
		Assert.Equal("LevelEnd", Application.loadedLevelName);
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
		Assert.Equal(1, PlayerPrefs.GetInt("timeUp"));
	}

	/// <summary>
	/// The arrow at the origin must face the level's target: level 1 looks for the NewSpher tag at
	/// (3, 0, 4), and level 5 for the Mud tag at (-4, 0, 3). Both targets lie 5 units away, so the
	/// expected forward is the position divided by 5, such as (0.6, 0, 0.8).
	/// </summary>
	[Theory]
	[InlineData(1, 3f, 4f)]
	[InlineData(5, -4f, 3f)]
	public void GuideArrow_FacesTheLevelsTarget(int level, float x, float z) {
		PlayerPrefs.SetInt("Level", level);
		Make("Target", "NewSpher").transform.position = new Vector3(3f, 0f, 4f);
		Make("Pile", "Mud").transform.position = new Vector3(-4f, 0f, 3f);
		GameObject arrow = Make("lookAt_Arrow");
		arrow.AddComponent<LookAtClass>();
		Engine.Frame(0.1f);
		Vector3 facing = arrow.transform.TransformDirection(Vector3.forward);
		Assert.Equal(x / 5f, facing.x, 3);
		Assert.Equal(0f, facing.y, 3);
		Assert.Equal(z / 5f, facing.z, 3);
	}

	/// <summary>
	/// Fills every public GameObject field by reflection with an object named after that field. All
	/// are active except TimesUptext and loading, so each case can see which ones the script
	/// switches, and one frame then runs its start-up.
	/// </summary>
	static LevelCompleteScript EndScreen() {
		MainCamera();
		LevelCompleteScript end = Make("LevelEndScreen").AddComponent<LevelCompleteScript>();
		end.clickSound = new AudioClip { name = "click" };
		foreach (FieldInfo field in typeof(LevelCompleteScript).GetFields().Where(f => f.FieldType == typeof(GameObject)))
			field.SetValue(end, Make(field.Name, active: field.Name != "TimesUptext" && field.Name != "loading"));
		Engine.Frame(0.1f);
		return end;
	}

	[Fact]
	public void LevelComplete_UnlocksTheNextLevelRatesAndGoesNext() {
		// Level 4 with 4 unlocked is a first win, so level 5 gets unlocked. Because rate is unset,
		// the rate dialog opens in place of the dialogue.
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetInt("unlocking_no_pref", 4);
		LevelCompleteScript end = EndScreen();
		Assert.True(end.RateDialog.activeSelf);
		Assert.False(end.dialogue.activeSelf);
		Assert.True(end.CompleteText.activeSelf);
		Assert.True(end.NextButton.activeSelf);
		Assert.False(end.overText.activeSelf);
		Assert.False(end.TimesUptext.activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("unlocking_no_pref"));
		end.RateDialogYesButton_YesButton_OnClickListener();
		Assert.Equal(AdNetwork.rateUsLink(), Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.False(end.RateDialog.activeSelf);
		Assert.True(end.dialogue.activeSelf);
		end.NextButton_OnClickListener();
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.True(end.loading.activeSelf);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void GameOver_ShowsOverTextWithoutNextAndTimeUpOnlyWhenTimeRanOut(int timeUp) {
		PlayerPrefs.SetString("LevelEnd", "GameOver");
		PlayerPrefs.SetInt("timeUp", timeUp);
		PlayerPrefs.SetInt("Level", 2);
		PlayerPrefs.SetInt("unlocking_no_pref", 2);
		LevelCompleteScript end = EndScreen();
		Assert.True(end.overText.activeSelf);
		Assert.False(end.CompleteText.activeSelf);
		Assert.False(end.NextButton.activeSelf);
		Assert.Equal(timeUp == 1, end.TimesUptext.activeSelf);
		Assert.Equal(2, PlayerPrefs.GetInt("unlocking_no_pref"));
	}

	/// <summary>
	/// Level 3 with 5 unlocked is a replay and leaves 5 as it is. Level 10 with 10 unlocked would
	/// unlock 11 but stays at 10.
	/// </summary>
	[Theory]
	[InlineData(3, 5, 5)]
	[InlineData(10, 10, 10)]
	public void Unlocking_IgnoresReplaysAndStopsAtTen(int level, int unlocked, int expected) {
		PlayerPrefs.SetInt("Level", level);
		PlayerPrefs.SetInt("unlocking_no_pref", unlocked);
		EndScreen();
		Assert.Equal(expected, PlayerPrefs.GetInt("unlocking_no_pref"));
	}

	[Fact]
	public void NextAtLevelTen_WrapsToOneAndHome() {
		PlayerPrefs.SetInt("Level", 10);
		EndScreen().NextButton_OnClickListener();
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void RatedPlayer_SkipsThePromptAndHomeRetryAndNoWork() {
		// With rate already 1, the prompt is skipped and the dialogue is shown at once. The rate
		// dialog is then forced on so that No can be seen to hide it.
		PlayerPrefs.SetInt("rate", 1);
		LevelCompleteScript end = EndScreen();
		Assert.False(end.RateDialog.activeSelf);
		Assert.True(end.dialogue.activeSelf);
		end.RateDialog.SetActive(true);
		end.RateDialogNoButton_NoButton_OnClickListener();
		Assert.False(end.RateDialog.activeSelf);
		end.homeButton_OnClickListener();
		Assert.Equal("Home", Application.loadedLevelName);
		end.RefreshButton_OnClickListener();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
	}
}
