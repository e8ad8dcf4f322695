/// <summary>
/// Three values, ShowNextDialog, MovePlayerTo and LoadLevel, numbered 0 to 2.
/// </summary>
public enum DoOn
{
	ShowNextDialog,
	MovePlayerTo,
	LoadLevel
}
