/// <summary>
/// Interface words in the language of GameStat.Lang. SetLang fills them: GameStat calls it when a
/// scene starts and the use ray with the tag under the crosshair, where a message box reads rather
/// than looks.
/// </summary>
public static class UMLang
{
	public static string TakeT = "Take";
	public static string LookT = "Look";
	public static string TalkT = "Talk";
	public static string SaveGame = "Save game";
	public static string OpenT = "Open";
	public static string CloseT = "Close";
	public static string PushT = "Push";
	public static string NothingInt = "Nothing interesting";
	public static string NothingNew = "Nothing new";
	public static string LeaveT = "Leave";
	public static string Stats = "Stats";
	public static string AttackYou = "attacks you";

	public static void SetLang(string Tag, int Mode)
	{
		bool En = GameStat.Lang == 0;
		TakeT = En ? "Take" : "Взять";
		LookT = Tag == "MessBox" ? (En ? "Read" : "Читать") : (En ? "Look" : "Осмотреть");
		TalkT = En ? "Talk" : "Говорить";
		SaveGame = En ? "Save game" : "Сохранить";
		OpenT = En ? "Open" : "Открыть";
		CloseT = En ? "Close" : "Закрыть";
		PushT = En ? "Push" : "Толкнуть";
		NothingInt = En ? "Nothing interesting" : "Ничего интересного";
		NothingNew = En ? "Nothing new" : "Ничего нового";
		LeaveT = En ? "Leave" : "Уйти";
		Stats = En ? "Stats" : "Характеристики";
		AttackYou = En ? "attacks you" : "атакует вас";
	}
}
