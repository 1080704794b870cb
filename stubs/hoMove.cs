// Stand-in for hoMove, the waypoint path mover of a third-party asset: there are no paths here. While
// enabled and not paused, its Update moves the object forward, one unit a second.
using UnityEngine;

public class hoMove : MonoBehaviour {
	bool paused;

	public void Pause() {
		paused = true;
	}

	public void Resume() {
		paused = false;
	}

	void Update() {
		if (!paused)
			transform.position += transform.TransformDirection(Vector3.forward) * Time.deltaTime;
	}
}
