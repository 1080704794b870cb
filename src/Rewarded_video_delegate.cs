/// <summary>
/// Callback signature taking a boolean flag and a name string.
/// </summary>
public delegate void Rewarded_video_delegate(bool value, string name);
