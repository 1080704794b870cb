using UnityEngine;

/// <summary>
/// Sits on "Rocks", switched off until the flatbed reaches its marker. Once enabled it drops the rocks
/// under it: each stops being kinematic, so the engine's physics lets it fall off the flatbed.
/// </summary>
public class DumpRocks : MonoBehaviour {

	void Start () {
		foreach (Transform rock in transform) {
			rock.GetComponent<Rigidbody> ().isKinematic = false;
		}
	}
}
