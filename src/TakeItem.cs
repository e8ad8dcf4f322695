using UnityEngine;

/// <summary>
/// A thing the player takes (tagged TakeItem or Item). The use ray or a tap sends Click: the item goes
/// to the inventory, Modifer times Count rounded up, and the thing disappears. In point-and-click play a
/// tap (Click3P) sends the player there to take it.
/// </summary>
[System.Serializable]
public class TakeItem : MonoBehaviour
{
	public int ItemID;
	public int Count = 1;
	public string[] ItemName = new string[2];
	[System.NonSerialized]
	public static float Modifer = 1;

	public virtual void Click()
	{
		InventoryUP.GiveItem(Mathf.CeilToInt(Count * Modifer), ItemID, ItemName[GameStat.Lang]);
		gameObject.SetActive(false);
	}

	public virtual void Click3P()
	{
		GameStat.ClickDetected = true;
	}
}
