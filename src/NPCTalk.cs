/*
 * Starts an NPC or device conversation by writing a conversation ID into the shared GameStat
 * state, or forwards a click to another object by SendMessage. Click chooses by TalkMode, InitTalk
 * handles Device mode, and ShowSign uses the position cached in Start.
 */
using UnityEngine;

[System.Serializable]
public class NPCTalk : MonoBehaviour {

	public GameObject StartConversation;
	
	public int ConversationStateIfTalk;
	
	Transform ThisTransform;

	public int ItemId;
	
	public bool UseTalkSign;
	public bool SameMenState;
	public string Messege;
	public GameObject ObjectToCall;
	public ModeTal TalkMode;
	
	public NPCTalk()
	{
		// An ItemId of -1 means no item is tracked, so InitTalk in Device mode just starts the
		// conversation.
		ItemId = -1;
		Messege = string.Empty;
	}
	
	public virtual void  Start (){
		ThisTransform = base.transform;
	}
	
	public virtual void  Click (){
		if(TalkMode == ModeTal.Normal) StartConve();
		if(TalkMode == ModeTal.CallFunction) ObjectToCall.SendMessage(Messege);
	}
	
	public virtual void  InitTalk (){
		if(TalkMode == ModeTal.Device)
		if(ItemId != -1)
			if(GameStat.ItemStat[ItemId] == 0)
			{
				StartConve();
				// Setting the flag to 1 gives the score and coin reward once; later talks show the
				// nothing-new message.
				GameStat.ItemStat[ItemId] = 1;
				
				GameStat.CurrScore[0] = GameStat.CurrScore[0] + 10;
				CoinsHandler.GiveCoin(5, 0);
			}  else UMMessageLine.ShowMsg(UMLang.NothingNew);
			else StartConve();
	}
	
	public virtual void  ShowSign (){
		if(UseTalkSign == true)
			SignsController.ShowSign(ThisTransform.position);
	}
	
	public virtual void  StartConve (){
		
		if(StartConversation != null)
			{
				// The ID comes from the ReplyAndAnswers component; without StartConversation,
				// ConversationStateIfTalk is used.
				GameStat.ConvState = StartConversation.GetComponent<ReplyAndAnswers>().GetID();
				
				if(SameMenState == true)
					GameStat.MenState = StartConversation.GetComponent<ReplyAndAnswers>().GetID();
			}
		else
			{
				GameStat.ConvState = ConversationStateIfTalk;
				
				if(SameMenState == true)
					GameStat.MenState = ConversationStateIfTalk;
			}
	}
}
