/// <summary>
/// Three values, Normal, CallFunction and Device, numbered 0 to 2.
/// </summary>
public enum ModeTal
{
	Normal,
	CallFunction,
	Device
}
