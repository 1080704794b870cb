/*
 * Fires the objective markers' trigger and collision messages directly with SendMessage and checks
 * what each kind of target does: counting stones, unloading rocks, dumping a flatbed, swapping
 * forklift boxes, chaining checkpoints and mud piles, and the final drop. LevelFlow supplies
 * GameController and the strip's Text, whose text stays null until a message is shown. A finished
 * level shows as LevelEnd loading about 3 s later, with a LevelEnd pref other than GameOver.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ObjectiveTests : SceneTest {
	/// <summary>
	/// Child 0 is the ring. It, the collider and the renderer are what a reached target is expected
	/// to switch off.
	/// </summary>
	static LevelObjectives Marker(string name) {
		GameObject marker = Make(name);
		Make("Ring", parent: marker);
		marker.AddComponent<SphereCollider>();
		marker.AddComponent<Renderer>();
		return marker.AddComponent<LevelObjectives>();
	}

	/// <summary>
	/// Completion must come between 2.9 and 3.1 s, so the window is checked from both sides.
	/// </summary>
	static void AssertLevelCompletedAfterThreeSeconds() {
		Frames(2.9f);
		Assert.Null(Application.loadedLevelName);
		Frames(0.2f);
		Assert.Equal("LevelEnd", Application.loadedLevelName);
		Assert.NotEqual("GameOver", PlayerPrefs.GetString("LevelEnd"));
	}

	[Fact]
	public void Stones_CountOnceAndShowTheNextTargetAndMessage() {
		Text message = LevelFlow();
		LevelObjectives target = Marker("Target1");
		target.Target = 2;
		target.NextTarget = Make("Target2", active: false);
		Collider stone = Body("Stone1", "Stone");
		target.gameObject.SendMessage("OnTriggerEnter", stone);
		// The same stone entering twice counts once, so a Target of 2 is met only by a second
		// stone.
		target.gameObject.SendMessage("OnTriggerEnter", stone);
		Assert.False(target.NextTarget.activeSelf);
		target.gameObject.SendMessage("OnTriggerEnter", Body("Stone2", "Stone"));
		Assert.True(target.NextTarget.activeSelf);
		Assert.False(target.GetComponent<Collider>().enabled);
		Assert.False(target.GetComponent<Renderer>().enabled);
		Assert.False(target.transform.GetChild(0).gameObject.activeSelf);
		// The next-objective message appears between 3.9 and 4.1 s after the target is met,
		// together with the strip's animation.
		Frames(3.9f);
		Assert.Null(message.text);
		Frames(0.2f);
		Assert.Contains("Next Objective", message.text);
		Assert.Contains("[Animation] ObjectiveStrip plays", Printed);
	}

	[Fact]
	public void LastStoneTarget_StopsTheArrowAndCompletesTheLevel() {
		LevelFlow();
		LookAtClass arrow = Make("lookAt_Arrow").AddComponent<LookAtClass>();
		LevelObjectives target = Marker("Target1");
		target.Target = 1;
		// Completing the last target also switches off the guide arrow.
		target.isLatTraget = true;
		target.gameObject.SendMessage("OnTriggerEnter", Body("Stone1", "Stone"));
		Assert.False(arrow.enabled);
		AssertLevelCompletedAfterThreeSeconds();
	}

	[Fact]
	public void CementTruck_UnloadsRocksForTenSecondsThenRestores() {
		Text message = LevelFlow();
		GameObject truck = Make("CementedTruck", "car");
		Rigidbody truckBody = truck.AddComponent<Rigidbody>();
		GameObject generatorObject = Make("RocksGenerator", active: false);
		RocksGenerator generator = generatorObject.AddComponent<RocksGenerator>();
		generator.RocksParent = Make("Rock");
		generator.CementedTruck = truck;
		generator.MainCanvas = Make("MainCanvas");
		generator.UiCanvas = Make("UiCanvas");
		generator.MainCam = Make("Main Camera", "MainCamera");
		generator.CementedTruckCam = Make("TruckCamera", active: false);
		generator.ClonesParent = Make("Clones");
		LevelObjectives target = Marker("Target1");
		target.RockGenerator = generatorObject;
		target.NextTarget = Make("Target2", active: false);
		target.gameObject.SendMessage("OnTriggerEnter", truck.AddComponent<SphereCollider>());
		Assert.True(target.NextTarget.activeSelf);
		// After one frame the truck is held kinematic at height 0.22, and the view moves to the
		// truck camera with both canvases hidden.
		Engine.Frame(0.1f);
		Assert.True(truckBody.isKinematic);
		Assert.Equal(0.22f, truck.transform.position.y, 3);
		Assert.False(generator.MainCanvas.activeSelf || generator.UiCanvas.activeSelf || generator.MainCam.activeSelf);
		Assert.True(generator.CementedTruckCam.activeSelf);
		Frames(9.9f);
		// Ten seconds of unloading leave 65 to 75 cloned rocks; the range gives room for frame
		// timing.
		Assert.InRange(generator.ClonesParent.transform.childCount, 65, 75);
		Assert.Null(message.text);
		// By 10.2 s, but not at 10.0 s, the truck, canvases and main camera are restored, the
		// clones are hidden and the next objective is announced.
		Frames(0.2f);
		Assert.False(truckBody.isKinematic);
		Assert.True(generator.MainCanvas.activeSelf && generator.UiCanvas.activeSelf && generator.MainCam.activeSelf);
		Assert.False(generator.CementedTruckCam.activeSelf);
		Assert.False(generator.ClonesParent.activeSelf);
		Assert.Contains("Next Objective", message.text);
	}

	[Fact]
	public void Flatbed_DumpsItsRocksAndPausesDriving() {
		GameObject flatbed = Make("Model_Trucks_Flatbed", "car");
		VehicleControl driving = flatbed.AddComponent<VehicleControl>();
		GameObject rocks = Make("Rocks");
		Rigidbody rock = Make("Rock", parent: rocks).AddComponent<Rigidbody>();
		rock.isKinematic = true;
		rocks.AddComponent<DumpRocks>().enabled = false;
		// Target3 dumps a flatbed. Its rocks stop being kinematic at once, driving is disabled
		// between 4.9 and 5.1 s, and it is enabled again by 15.1 s.
		Marker("Target3").gameObject.SendMessage("OnTriggerEnter", flatbed.AddComponent<SphereCollider>());
		Engine.Frame(0.1f);
		Assert.False(rock.isKinematic);
		Frames(4.8f);
		Assert.True(driving.enabled);
		Frames(0.2f);
		Assert.False(driving.enabled);
		Frames(10f);
		Assert.True(driving.enabled);
	}

	[Fact]
	public void Forklift_SwapsTheBoxesAndShowsTheNextTarget() {
		LevelObjectives target = Marker("Target2");
		target.Box12 = Make("Box12", active: false);
		target.Box21 = Make("Box21");
		target.NextTarget = Make("Target3", active: false);
		target.gameObject.SendMessage("OnTriggerEnter", Body("ForkLift", "car"));
		Assert.True(target.Box12.activeSelf);
		Assert.False(target.Box21.activeSelf);
		Assert.True(target.NextTarget.activeSelf);
	}

	[Fact]
	public void Checkpoint_ShowsTheNextOne() {
		LevelObjectives checkpoint = Marker("Checkpoint1");
		checkpoint.NextTarget = Make("Checkpoint2", active: false);
		// A checkpoint reacts to a collider tagged CARCollision and switches itself off as it
		// shows the next checkpoint.
		checkpoint.gameObject.SendMessage("OnTriggerEnter", Body("Sensor", "CARCollision"));
		Assert.True(checkpoint.NextTarget.activeSelf);
		Assert.False(checkpoint.GetComponent<SphereCollider>().enabled);
		Assert.False(checkpoint.GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void LastCheckpoint_StopsTheCarAndCompletesTheLevel() {
		LevelFlow();
		Make("lookAt_Arrow").AddComponent<LookAtClass>();
		GameObject car = Make("Car", "car");
		Rigidbody carBody = car.AddComponent<Rigidbody>();
		// The sensor is a child of the car, and the car's Rigidbody is the one expected to become
		// kinematic.
		Collider sensor = Make("Sensor", "CARCollision", car).AddComponent<SphereCollider>();
		LevelObjectives checkpoint = Marker("Checkpoint3");
		checkpoint.isLatTraget = true;
		checkpoint.gameObject.SendMessage("OnTriggerEnter", sensor);
		Assert.True(carBody.isKinematic);
		Assert.False(checkpoint.transform.GetChild(0).gameObject.activeSelf);
		AssertLevelCompletedAfterThreeSeconds();
	}

	static Mud_Shirinkage MudPile(string name, string tag) {
		GameObject pile = Make(name, tag);
		Make("Marker", parent: pile, active: false);
		pile.AddComponent<AudioSource>();
		return pile.AddComponent<Mud_Shirinkage>();
	}

	static void Flatten(Mud_Shirinkage pile) {
		// The name marks the collider as a bulldozer. At most ten stays are sent: the loop stops
		// as soon as the pile drops its Mud tag, and the bound keeps it finite if the tag never
		// changes.
		Collision bulldozer = new Collision(Make("Model_Misc_Bulldozer (2)", "car"));
		for (int i = 0; i < 10 && pile.tag == "Mud"; i++)
			pile.gameObject.SendMessage("OnCollisionStay", bulldozer);
	}

	[Fact]
	public void Bulldozer_FlattensTheMudAndHandsTheTagOn() {
		Mud_Shirinkage first = MudPile("Pile1", "Mud"), second = MudPile("Pile2", "Untagged");
		second.enabled = false;
		first.NextObjective = second.gameObject;
		// The first frame turns on the marker of the enabled Mud pile.
		Engine.Frame(0.1f);
		Assert.True(first.transform.GetChild(0).gameObject.activeSelf);
		Flatten(first);
		// Flattening leaves a z scale between 0.35 and 0.5 and plays the pile's sound. It then
		// hands the Mud tag, the enabled state and the marker on to NextObjective.
		Assert.InRange(first.transform.localScale.z, 0.35f, 0.5f);
		Assert.True(first.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("Untagged", first.tag);
		Assert.False(first.enabled);
		Assert.False(first.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("Mud", second.tag);
		Assert.True(second.enabled);
		Assert.True(second.transform.GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void LastMudPile_CompletesTheLevel() {
		LevelFlow();
		LookAtClass arrow = Make("lookAt_Arrow").AddComponent<LookAtClass>();
		Mud_Shirinkage pile = MudPile("Pile3", "Mud");
		pile.IsLast = true;
		Flatten(pile);
		Assert.False(arrow.enabled);
		AssertLevelCompletedAfterThreeSeconds();
	}

	[Fact]
	public void FinalDrop_MovesTheTrucksThenCompletesTheMission() {
		Text message = LevelFlow();
		GameObject canvas = Make("MainCanvas");
		GameObject drop = Make("Drop");
		GameObject truck = Make("Truck1", parent: drop);
		hoMove move = truck.AddComponent<hoMove>();
		move.enabled = false;
		truck.AddComponent<Animation>();
		// Starting the drop hides the main canvas and sets the truck moving with its Move_Walk225
		// animation.
		drop.AddComponent<IsLastDrop>().MainCanvas = canvas;
		Engine.Frame(0.1f);
		Assert.False(canvas.activeSelf);
		Assert.True(move.enabled);
		Assert.Contains("[Animation] Truck1 plays Move_Walk225", Printed);
		// Measured from the first frame, Mission Completed appears between 4.0 and 4.2 s. The
		// truck goes inactive by 5.2 s, and LevelEnd loads between 9.9 and 10.2 s.
		Frames(3.9f);
		Assert.Null(message.text);
		Frames(0.2f);
		Assert.Contains("Mission Completed", message.text);
		Assert.True(truck.activeSelf);
		Frames(1f);
		Assert.False(truck.activeSelf);
		Frames(4.7f);
		Assert.Null(Application.loadedLevelName);
		Frames(0.3f);
		Assert.Equal("LevelEnd", Application.loadedLevelName);
	}
}
