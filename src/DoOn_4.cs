public enum DoOn_4
{
	ShowNextDialog,
	MovePlayerTo,
	LoadLevel
}
