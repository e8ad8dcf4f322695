/// <summary>
/// Two values, TimeToTime as 0 and Once as 1.
/// </summary>
public enum RandMode
{
	TimeToTime,
	Once
}
