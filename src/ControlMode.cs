/// <summary>
/// Player control schemes; values start at 1, so zero matches neither.
/// </summary>
public enum ControlMode {
	simple = 1,
	touch = 2
}
