/// <summary>
/// Three values, Right, Left and NotMoving; the menu buttons here use NotMoving.
/// </summary>
public enum AMd
{
	Right,
	Left,
	NotMoving
}
