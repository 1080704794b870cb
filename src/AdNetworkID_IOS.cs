using UnityEngine;

/// <summary>
/// Empty class with no members; the shown scripts never reference it.
/// </summary>
public class AdNetworkID_IOS
{
}
