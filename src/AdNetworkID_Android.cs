using UnityEngine;

/// <summary>
/// Empty class with no members; no script references it.
/// </summary>
public class AdNetworkID_Android
{
}
