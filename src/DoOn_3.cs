public enum DoOn_3
{
	ShowNextDialog,
	MovePlayerTo,
	LoadLevel
}
