/// <summary>
/// Two values, Instatnt as 0 and GameSave as 1.
/// </summary>
public enum SaveMd
{
	Instatnt,
	GameSave
}
