/// <summary>
/// The inventory is GameStat.Item, counted by item ID.
/// </summary>
public static class InventoryUP
{
	/// <summary>
	/// Adds Count of item ItemID, marks it as the last taken item for quests and weapons, and names it
	/// on the message line.
	/// </summary>
	public static void GiveItem(int Count, int ItemID, string Name)
	{
		GameStat.Item[ItemID] = GameStat.Item[ItemID] + Count;
		GameStat.LastTakenItem = ItemID;
		UMMessageLine.ShowMsg("+" + Count + " " + Name);
	}

	public static int CheckItem(int ItemID)
	{
		return GameStat.Item[ItemID];
	}
}
