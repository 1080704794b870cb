/*
 * Checks the traffic cars: a crash or falling into water fails the level, a car pauses for what is
 * ahead of it, and stones hitting the bed make a sound.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TrafficTests : SceneTest {
	[Fact]
	public void TruckHittingTraffic_StopsThatCarAndFailsTheLevel() {
		LevelFlow();
		GameObject traffic = Make("TrafficCar");
		hoMove move = traffic.AddComponent<hoMove>();
		traffic.AddComponent<Animation>();
		traffic.AddComponent<TrafficCollision>().crashSound = new AudioClip { name = "crash" };
		GameObject truck = Make("Truck");
		truck.AddComponent<AudioSource>();
		Engine.Frame(0.1f);
		// Two hits from the truck must stop the car but play the crash sound only once.
		traffic.SendMessage("OnCollisionEnter", new Collision(truck));
		traffic.SendMessage("OnCollisionEnter", new Collision(truck));
		Assert.False(move.enabled);
		Assert.Contains("[Animation] TrafficCar stops", Printed);
		Assert.Single(Regex.Matches(Printed, "Truck plays crash"));
		Frames(3.1f);
		Assert.Equal("LevelEnd", Application.loadedLevelName);
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
		// timeUp stays 0, which tells this failure apart from running out of time.
		Assert.Equal(0, PlayerPrefs.GetInt("timeUp"));
	}

	[Fact]
	public void TruckInWater_FailsTheLevel() {
		LevelFlow();
		GameObject water = Make("waterPlane");
		water.AddComponent<TrafficCollision>();
		GameObject truck = Make("Truck");
		truck.AddComponent<AudioSource>();
		water.SendMessage("OnCollisionEnter", new Collision(truck));
		Frames(3.1f);
		Assert.Equal("LevelEnd", Application.loadedLevelName);
		Assert.Equal("GameOver", PlayerPrefs.GetString("LevelEnd"));
	}

	[Fact]
	public void TrafficCar_PausesWhileItsTagIsAhead() {
		GameObject traffic = Make("TrafficCar");
		traffic.AddComponent<hoMove>();
		// Setting tag through the component sets the traffic car's own tag to car, the same tag as
		// the truck's.
		traffic.AddComponent<Traffic_RayCast>().tag = "car";
		GameObject truck = Make("Truck", "car");
		truck.AddComponent<SphereCollider>();
		// hoMove moves the car forward at one unit a second. A truck 8 units ahead must hold it
		// still, and one moved to 30 units must let it go on.
		truck.transform.position = new Vector3(0f, 0f, 8f);
		Engine.Frame(0.1f);
		float z = traffic.transform.position.z;
		Frames(1f);
		Assert.Equal(z, traffic.transform.position.z);
		truck.transform.position = new Vector3(0f, 0f, 30f);
		Frames(1f);
		Assert.True(traffic.transform.position.z > z);
	}

	[Fact]
	public void StoneHit_PlaysTheStoneSoundOnTheMainCamera() {
		MainCamera();
		GameOver bed = Make("TruckBed").AddComponent<GameOver>();
		bed.Stones = new AudioClip { name = "stones" };
		// A rock tagged Stone hitting the bed must play the stones clip on the main camera's audio
		// source.
		bed.gameObject.SendMessage("OnCollisionEnter", new Collision(Make("Rock", "Stone")));
		Assert.Contains("[AudioSource] Main Camera plays stones", Printed);
	}
}
