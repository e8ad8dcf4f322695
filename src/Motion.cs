/// <summary>
/// Four values, FlyAround, Popup, Rotation and LookAtPlayer, numbered 0 to 3.
/// </summary>
public enum Motion
{
	FlyAround,
	Popup,
	Rotation,
	LookAtPlayer
}
