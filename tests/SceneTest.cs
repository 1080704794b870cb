using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the game does: a clean engine, empty PlayerPrefs and AdNetwork's statics as at
/// launch. What the scripts and stand-ins print is caught for the test to read.
/// </summary>
public abstract class SceneTest : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest() {
		Engine.Reset();
		foreach (FieldInfo field in typeof(AdNetwork).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			if (!field.IsLiteral)
				field.SetValue(null, null);
		Console.SetOut(output);
	}

	public void Dispose() {
		Console.SetOut(console);
	}

	protected string Printed {
		get { return output.ToString(); }
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, bool active = true) {
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	protected static void Frames(float seconds, float step = 0.1f) {
		for (int i = 0; i < Math.Round(seconds / step); i++)
			Engine.Frame(step);
	}

	protected static GameObject MainCamera() {
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		return camera;
	}

	/// <summary>
	/// The objects that GameController looks up: itself and the objective strip with its text.
	/// </summary>
	protected static Text LevelFlow() {
		Make("GameController").AddComponent<GameController>();
		GameObject strip = Make("ObjectiveStrip");
		strip.AddComponent<Animation>();
		return Make("Message", parent: strip).AddComponent<Text>();
	}

	protected static Collider Body(string name, string tag) {
		return Make(name, tag).AddComponent<SphereCollider>();
	}
}
