/// <summary>
/// Three values, Sword, Magic and Pistol, numbered 0 to 2 by default.
/// </summary>
public enum ItemT
{
	Sword,
	Magic,
	Pistol
}
