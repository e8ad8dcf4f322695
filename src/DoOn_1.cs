public enum DoOn_1
{
	ShowNextDialog,
	MovePlayerTo,
	LoadLevel
}
