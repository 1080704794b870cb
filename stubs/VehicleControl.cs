// Stand-in for VehicleControl, the player's vehicle controller of a third-party asset: the game's
// scripts only switch it on and off, so it holds no driving model.
using UnityEngine;

public class VehicleControl : MonoBehaviour {
}
