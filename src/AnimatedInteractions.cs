/*
 * Puts the player into a scripted animated pose while the shared conversation state matches
 * ActiveIfConversationState. Until it is initialized, Update first looks up the player by tag, and
 * then Init caches the player's CharacterController and this object's first child as the spot to
 * stand on. While the pose is active, each frame disables player movement, enables the optional
 * camera, snaps the player to that spot and publishes the animation name and value through
 * Connector. DisableInteraction undoes this and publishes a value of 0.
 */
using UnityEngine;
[System.Serializable]
public class AnimatedInteractions : MonoBehaviour {
	public Camera InteractionCamera;
	Transform InteractionPlace;
	public int ActiveIfConversationState;
	bool Initialized;
	bool IActive;
	/// <summary>
	/// Player and CharCont are static and shared by all instances; the first to find the player
	/// stores it for the rest.
	/// </summary>
	static public GameObject Player;
	static public CharacterController CharCont;
	public string AnimationName;
	public int AnimationValue;
	public bool ActiveUntil;
	public int ActiveUntilState;

	public AnimatedInteractions() {
		AnimationName = string.Empty;
	}
	// Use this for initialization
	public virtual void Start() {
		if(InteractionCamera != null) InteractionCamera.enabled = false;
		Initialized = false;
		IActive = false;
	}
	public virtual void Update() {
		// Init is retried every frame until the player has a CharacterController.
		if(Initialized == false) {

			//--------------Search for Player---------------//
			if(Player == null) {
				Player = GameObject.FindWithTag("Player");
			}
			else
				Init();


		}
		if(GameStat.ConvState == ActiveIfConversationState) {
			GameStat.ActionCon = ActiveIfConversationState;
			if(InteractionCamera != null) InteractionCamera.enabled = true;
			CharCont.enabled = false;
			IActive = true;
			Connector.AnimIntFlag = 1;
			Connector.AnimName = AnimationName;
			Connector.AnimationValue = AnimationValue;
			Player.transform.position = InteractionPlace.position;
			Player.transform.rotation =  InteractionPlace.rotation;
		}
		// With ActiveUntil off, the pose ends as soon as the state changes; with it on, the pose
		// lasts until the state equals ActiveUntilState.
		if(ActiveUntil == false) {
			if(GameStat.ConvState != ActiveIfConversationState && IActive == true) DisableInteraction();
		}
		else {
			if(GameStat.ConvState == ActiveUntilState && IActive == true) DisableInteraction();
		}
	}
	public virtual void Init() {
		CharCont = Player.GetComponent<CharacterController>();
		InteractionPlace = transform.GetChild(0).transform;
		if(CharCont != null) Initialized = true;
	}
	public virtual void DisableInteraction() {
		IActive = false;
		if(InteractionCamera != null) InteractionCamera.enabled = false;
		CharCont.enabled = true;
		Connector.AnimIntFlag = 1;
		Connector.AnimName = AnimationName;
		Connector.AnimationValue = 0;
	}
}
