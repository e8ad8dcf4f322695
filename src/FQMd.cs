/// <summary>
/// Two values, AllOnce as 0 and ConvAlways as 1.
/// </summary>
public enum FQMd
{
	AllOnce,
	ConvAlways
}
