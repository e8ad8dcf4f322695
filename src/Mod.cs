/// <summary>
/// Two values, ClickAndTag as 0 and ClickAndMove as 1.
/// </summary>
public enum Mod
{
	ClickAndTag,
	ClickAndMove
}
