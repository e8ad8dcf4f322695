/// <summary>
/// Eight values, from Button as 0 through Score as 7.
/// </summary>
public enum Md
{
	Button,
	Link,
	LocalizedLink,
	NewGame,
	LoadScene,
	SendMessage,
	QuitApp,
	Score
}
