/// <summary>
/// Three values, LeftJoy, RightJoy and RightPad, numbered 0 to 2.
/// </summary>
public enum JoyM
{
	LeftJoy,
	RightJoy,
	RightPad
}
