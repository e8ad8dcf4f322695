public enum DoOn_2
{
	ShowNextDialog,
	MovePlayerTo,
	LoadLevel
}
