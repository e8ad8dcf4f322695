/*
 * Runs scene-specific game logic by reading and writing the static GameStat state. Awake and Start
 * prepare each scene as it loads. Update polls the numeric MenState and ConvState codes every
 * frame and turns a matching code into quest progress, a purchase, a scene load or a teleport, and
 * it also keeps object visibility in step with counters. Many handlers clear the code they react
 * to, either directly or through NextLevel, GoTo, ChoseDQuest or InstallBeacon, which all reset
 * ConvState to 0; a code left set is handled again on every following frame. The other public
 * methods are called from elsewhere to show bilingual messages and to raise quest counters, mostly
 * with an "only if below" test so that repeated calls never lower progress.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;

/// <summary>
/// The inspector arrays are indexed differently in each scene. For example, ObjectsDep[3] is a menu
/// toggle in "Men", a respawn label in "Ending", and an object that depends on quest state in
/// "Bunker_combat" and "Bunker".
/// </summary>
[System.Serializable]
public class EventHandler : MonoBehaviour 
{
 /// <summary>
 /// Guards the single extra save made in "Bunker" when MenState is 46734. Only Start resets it, so
 /// that save happens at most once per scene load.
 /// </summary>
 bool SaveTrigger;
 /// <summary>
 /// Holds buttons whose UniButton components show labels in "Ending" and whose active state follows
 /// item ownership in "Bunker"; index 3 also receives the purchase messages. Code reads up to index
 /// 8, so the array assigned in the inspector must reach that length.
 /// </summary>
 public GameObject [] ButtionsCl = new GameObject[5];
 /// <summary>
 /// Holds scene objects that are toggled, used as teleport targets by GoTo(int) or passed to the
 /// radar; the indices used reach 18.
 /// </summary>
 public GameObject [] ObjectsDep = new GameObject[50];
 /// <summary>
 /// Only slot 0 is used: the "Box_player" object found in Start, which is shown while Item[19] is
 /// above zero.
 /// </summary>
 private GameObject [] CatchObj = new GameObject[50];
 /// <summary>
 /// Holds the Random.Range(0, 3) draw made in Start for "Bunker_combat", so its value is 0, 1 or 2.
 /// </summary>
 private int RandomVal;
 /// <summary>
 /// Stores the reward that CalcPoints computes in "Ending"; it is paid to counter 1 and then zeroed
 /// when MenState becomes 53454626.
 /// </summary>
 private int GiveInfPoints;
 /// <summary>
 /// Only index 3 is used: a copy of the stored mainQuest_3 value, read in Awake for "Men".
 /// </summary>
 private int [] MainQuestExt = new int[10];

 /// <summary>
 /// Receives the "Init" message with a beacon object from InstallBeacon once that beacon's quest
 /// slot is already set.
 /// </summary>
 public GameObject RadarObj;

/// <summary>
/// Tests the active scene name from SceneManager, whereas Start and Update test
/// GameStat.CurrentScene. In "Bunker" it sets Item[28], the beacon count that InstallBeacon
/// consumes, to 1 when sideQuest[15] is 0, the role is 0 and CoinsTotal[4] is positive. In "Men" it
/// clears MenState and caches mainQuest_3 for the check on ObjectsDep[6].
/// </summary>
public virtual void Awake () {
 if (SceneManager.GetActiveScene().name == "Bunker" && GameStat.sideQuest[15] == 0 && GameStat.PlayerRole == 0 && GameStat.CoinsTotal[4] > 0) {GameStat.Item[28] = 1;}

 if (SceneManager.GetActiveScene().name == "Men") {GameStat.MenState = 0;
 if (GameStat.SaveSlot == 1) {GameStat.Save("PlayerRole", 1);}
 MainQuestExt[3] = PlayerPrefs.GetInt("mainQuest_" + 3);}
 }

/// <summary>
/// Runs once per scene load, after Awake. Grants of the form "set to 1 if 0" leave an item that is
/// already held unchanged when the scene is entered again.
/// </summary>
public virtual void Start () {
 SaveTrigger = false;

 // GameObject.Find returns null when no active object has this name, and Update checks for that
 // before toggling the object.
 CatchObj[0] = GameObject.Find("Box_player");

 if (GameStat.CurrentScene == "Bunker") {
 if (GameStat.PlayerRole == 1 && GameStat.Item[22] == 0) {GameStat.Item[22] = 1;}
 if (GameStat.ConstantItems[0] > 0 && GameStat.Item[3] == 0) {GameStat.Item[3] = 1;}
 }

 // Draws the sensitivity bar from the stored value. SetIndicator shows nothing unless the value is
 // one of its five steps.
 if (GameStat.CurrentScene == "Men") {SetIndicator(GameStat.ContrlSensetinity);}
 
 if (GameStat.CurrentScene == "BRealm") {
 // Role 0 always starts at ObjectsDep[1]. Other roles resume at the position passed to
 // GameStat.Save when leaving with R, but only after that exit has raised mainQuest[0].
 if (GameStat.PlayerRole == 0) {GameStat.PlayerT.position = ObjectsDep[1].transform.position;}
 else {
 if (GameStat.mainQuest[0] > 0) {
 Vector3 SavedPos = GameStat.PlayerT.position;
 SavedPos.x = PlayerPrefs.GetFloat("BRealm_x");
 SavedPos.y = PlayerPrefs.GetFloat("BRealm_y");
 SavedPos.z = PlayerPrefs.GetFloat("BRealm_z");
 GameStat.PlayerT.position = SavedPos;
 }
 if (GameStat.sideQuest[0] == 0) {GameStat.sideQuest[0] = 1;}}
 }

 if (GameStat.CurrentScene == "Ending") {Cursor.lockState = CursorLockMode.None;}

 if (GameStat.CurrentScene == "Forest" && GameStat.sideQuest[9] == 0) {GameStat.sideQuest[9] = 1;}

 if (GameStat.CurrentScene == "Bunker_combat") {
 ObjectsDep[0].SetActive(true);
 // Random.Range with ints excludes the upper bound, so a draw of 0 sends nothing and 1 or 2 sends
 // one of two texts. The object is switched on for the message calls and switched off again
 // afterwards.
 RandomVal = UnityEngine.Random.Range(0, 3);
 if (RandomVal == 1) {ObjectsDep[0].SendMessage("Refresh", "I'M SORRY I'M WORTHLESS/ПРОСТИ ЧТО Я ТАКАЯ НИКЧЕМНАЯ");}
 if (RandomVal == 2) {ObjectsDep[0].SendMessage("Refresh", "DON'T LEAVE ME/НЕ ОСТАВЛЯЙ МЕНЯ");}
 ObjectsDep[0].SetActive(false);}
 }

/// <summary>
/// Subtracts Amount from CoinsTotal[1] and saves that counter when the balance is at least Amount;
/// for ints, the test against Amount - 1 means the same as &gt;=. Otherwise it shows a message and
/// leaves the balance alone. Example: a balance of 5 with Amount 5 passes 5 &gt; 4, drops to 0 and
/// returns true, while a balance of 4 returns false. Each caller sets MenState itself, whether or
/// not the spend succeeds.
/// </summary>
public virtual bool InflSpend(int Amount)
 {
 bool Spent = false;
 if (GameStat.CoinsTotal[1] > Amount - 1) 
 {GameStat.CoinsTotal[1] = GameStat.CoinsTotal[1] - Amount;
 CoinsHandler.SaveCoins(1); Spent = true;
 }
 else
 {UMMessageLine.ShowMsg("Not Enough of Influence", "Не хватает влияния"); Spent = false;
 }
 return Spent;
 }

/// <summary>
/// The checks run top to bottom each frame, so later tests see changes made earlier in the same
/// frame. A handler that calls NextLevel zeroes ConvState, and every ConvState test after it then
/// fails for the rest of that frame.
/// </summary>
public virtual void Update()
 {
 // Reseeds Unity's generator from the clock every frame; the int cast keeps only the low 32 bits
 // of the tick count. The Random.Range draws in the "Bunker" handler use this seed.
 UnityEngine.Random.seed = (int)DateTime.Now.Ticks;

 if (GameStat.CurrentScene == "Men") {
 // MenState is replaced by 10 before spending, so the 5-influence purchase of CoinsTotal[4] is
 // tried once per press even when it fails.
 if (GameStat.MenState == 42354612) {GameStat.MenState = 10;
 if (InflSpend(5)) {
 GameStat.CoinsTotal[4] = 1;
 CoinsHandler.SaveCoins(4);
 }
 }

 // Swaps ObjectsDep[9] and ObjectsDep[10] depending on whether CoinsTotal[4] has been bought.
 if (GameStat.CoinsTotal[4] > 0) {
 ObjectsDep[9].SetActive(false);
 ObjectsDep[10].SetActive(true);}
 else
 {ObjectsDep[9].SetActive(true);
 ObjectsDep[10].SetActive(false);}
 

 // With no save slot, starting a new game costs 10 influence, and MenState falls back to 10 either
 // way, which shows ObjectsDep[12]. With a save slot the game is loaded and MenState is not
 // changed here.
 if (GameStat.MenState == 8087544) {
 if (GameStat.SaveSlot == 0) 
 {if (InflSpend(10)) { GameStat.NewGame(1);} GameStat.MenState = 10;}
 else {GameStat.LoadGame();}}

 if (GameStat.MenState == 42354611) 
 {GameStat.NewGame(0); GameStat.LastEnteredDoor = 4;}

 if (GameStat.MenState == 42000001 && GameStat.TargPlatform != 2) {GameStat.MenState = 0; ButtionsCl[3].SendMessage("BuyNonConsumable", (object)0);}
 if (GameStat.MenState == 42000002 && GameStat.TargPlatform != 2) {GameStat.MenState = 0; ButtionsCl[3].SendMessage("BuyNonConsumable", 1);}

 // CoinsTotal[2] acts as a stage counter, and each test below shows objects for a range of stages.
 // Example: at stage 3, ObjectsDep[2], [5], [7] and [8] are shown, and [3], [4], [6], [13], [14],
 // [15] and [16] are hidden.
 if (GameStat.CoinsTotal[2] == 0) 
 {ObjectsDep[2].SetActive(false);
 ObjectsDep[3].SetActive(true);}
 else
 {ObjectsDep[2].SetActive(true);
 ObjectsDep[3].SetActive(false);}


 if (GameStat.CoinsTotal[2] == 1 && GameStat.SaveSlot != 0) 
 {ObjectsDep[4].SetActive(true);} else {ObjectsDep[4].SetActive(false);}
 if (GameStat.CoinsTotal[2] > 1) {ObjectsDep[5].SetActive(true);} else {ObjectsDep[5].SetActive(false);}
 // At stage 2, ObjectsDep[6] also needs the mainQuest_3 value cached in Awake to be above 5.
 if (GameStat.CoinsTotal[2] == 2 && MainQuestExt[3] > 5) {ObjectsDep[6].SetActive(true);} else {ObjectsDep[6].SetActive(false);}
 if (GameStat.CoinsTotal[2] > 2) 
 {ObjectsDep[7].SetActive(true); ObjectsDep[8].SetActive(true);}
 else
 {ObjectsDep[7].SetActive(false); ObjectsDep[8].SetActive(false);}
 if (GameStat.CoinsTotal[2] > 3) {ObjectsDep[13].SetActive(true);} else {ObjectsDep[13].SetActive(false);}
 if (GameStat.CoinsTotal[2] > 4) {ObjectsDep[14].SetActive(true);} else {ObjectsDep[14].SetActive(false);}
 if (GameStat.CoinsTotal[2] == 5) {ObjectsDep[15].SetActive(true);} else {ObjectsDep[15].SetActive(false);}
 if (GameStat.CoinsTotal[2] > 5) {ObjectsDep[16].SetActive(true);} else {ObjectsDep[16].SetActive(false);}

 // MenState moves to 11 before spending, so one press spends 1 influence and calls GiveCoin(1, 2)
 // at most once.
 if (GameStat.MenState == 111) {GameStat.MenState = 11;
 if (InflSpend(1)) {CoinsHandler.GiveCoin(1, 2);}}


 // While MenState stays 112, a CoinsTotal[3] below 1 shows "No connection" and drops the state to
 // 11; the code 7866763 handler in "Bunker_combat" sets that counter to 1. The GiveCoin call also
 // needs sideQuest[21], which SmallBunkerLocated sets, and stage 3.
 if (GameStat.MenState == 112) {
 if (GameStat.CoinsTotal[3] <1) 
 {UMMessageLine.ShowMsg("No connection", "Нет связи"); GameStat.MenState = 11;}
 if (GameStat.sideQuest[21] > 0 && GameStat.CoinsTotal[2] == 3) {CoinsHandler.GiveCoin(1, 2);}}

 if (GameStat.MenState == 10) {ObjectsDep[12].SetActive(true);} else {ObjectsDep[12].SetActive(false);}}

 // Rewritten every frame in every scene, so TakeItem.Modifer is 1.5 exactly while sideQuest[7] is
 // 1, and 1 otherwise.
 if (GameStat.sideQuest[7] == 1) {TakeItem.Modifer = 1.5f;} else {TakeItem.Modifer = 1;}
 
 // When PlayerHP drops below 1 in a play scene, "Ending" is requested and sideQuest[0] becomes
 // 102. The != 102 test stops the load being requested again on the frames before the scene
 // changes, and the value 102 later makes "Ending" call CalcPoints(0).
 if (GameStat.CurrentScene != "Ending" && GameStat.CurrentScene != "Men" && GameStat.PlayerHP < 1 && GameStat.sideQuest[0] != 102) 
 {NextLevel("Ending", 0); GameStat.sideQuest[0] = 102;}

 // Skipped when "Box_player" was not found in this scene.
 if (CatchObj[0] != null) {if (GameStat.Item[19] > 0) {CatchObj[0].SetActive(true);} else {CatchObj[0].SetActive(false);}}

 // Conversation codes advance side quests. The guards only ever raise a counter, so a repeated
 // code has no effect. The first line pays GiveCoin(5, 0) only once, because sideQuest[4] leaves 0
 // in the same step.
 if (GameStat.ConvState == 676583 && GameStat.sideQuest[4] == 0) {GameStat.sideQuest[4] = 1; CoinsHandler.GiveCoin(5, 0);}
 if (GameStat.ConvState == 2078825 && GameStat.sideQuest[2] < 1) {GameStat.sideQuest[2] = 1;}
 if (GameStat.ConvState == 2078876 && GameStat.sideQuest[2] < 2) {GameStat.sideQuest[2] = 2;}
 if (GameStat.ConvState == 3435114 && GameStat.sideQuest[2] < 3) {GameStat.sideQuest[2] = 3;}
 if (GameStat.ConvState == 5018327 && GameStat.sideQuest[5] < 1) {GameStat.sideQuest[5] = 1;}
 if (GameStat.ConvState == 345456412 && GameStat.sideQuest[5] < 2) {GameStat.sideQuest[5] = 2;}
 if (GameStat.ConvState == 4547184 && GameStat.sideQuest[0] < 2) {GameStat.sideQuest[0] = 2;}
 if (GameStat.ConvState == 17454657 && GameStat.sideQuest[0] < 3) {GameStat.sideQuest[0] = 3;}
 if (GameStat.MenState == 579) {GameStat.MenState = 0;}

 if (GameStat.ConvState == 343478211 && GameStat.sideQuest[12] == 0) {GameStat.sideQuest[12] = 1;}
 if (GameStat.ConvState == 343478212 && GameStat.sideQuest[13] < 2) {GameStat.sideQuest[13] = 2;}

 if (GameStat.CurrentScene == "Forest") {

 if (GameStat.PlayerRole == 0) {
 // Pressing T as role 0 opens code 4748565, which is redirected at once according to
 // sideQuest[15]: 0 or 1, 2, and 3 each lead to a different code, and any other value leaves it
 // unchanged.
 if (Input.GetKeyDown(KeyCode.T)) {GameStat.ConvState = 4748565;}

 if (GameStat.ConvState == 4748565) {
 if (GameStat.sideQuest[15] == 0 || GameStat.sideQuest[15] == 1) {GameStat.ConvState = 47485651;}
 if (GameStat.sideQuest[15] == 2) {GameStat.ConvState = 47485652;}
 if (GameStat.sideQuest[15] == 3) {GameStat.ConvState = 47485653;}}
 


 // If sideQuest[15] is below 2 it becomes 2; otherwise MCompl sets it to 3. CalcPoints counts both
 // values as completed.
 if (GameStat.ConvState == 4353611) {if (GameStat.sideQuest[15] < 2) {GameStat.sideQuest[15] = 2; UMSounds.SoundPlay(12); GameStat.ConvState = 0;} else {MCompl(); UMSounds.SoundPlay(12); GameStat.ConvState = 0;}}}


 if (GameStat.ConvState == 34556441 && GameStat.sideQuest[7] != 2) {GameStat.sideQuest[7] = 2; GameStat.CurrScore[0] = GameStat.CurrScore[0] + 5;}
 // The code is replaced straight away, so the 10 HP loss is applied only once.
 if (GameStat.ConvState == 32543544) {GameStat.ConvState = 325435441; GameStat.PlayerHP = GameStat.PlayerHP - 10;}

 // Setting sideQuest[0] to 44 makes "Ending" call CalcPoints(1).
 if (GameStat.ConvState == 423435117) {GameStat.sideQuest[0] = 44; NextLevel("Ending", 0);} 
 }

 // This test applies in every scene.
 if (GameStat.ConvState == 4541546) {NextLevel("BRealm", 0);}

 if (GameStat.CurrentScene == "BRealm") {
 // Completes the mission variant that "Bunker" stores as 30. Setting sideQuest[0] to 44 selects
 // the survival scoring in "Ending".
 if (GameStat.ConvState == 3454646 && GameStat.sideQuest[15] == 30) {MCompl(); UMSounds.SoundPlay(12); GameStat.sideQuest[0] = 44; GameStat.sideQuest[15] = 3;}

 if (GameStat.ConvState == 105673 && GameStat.mainQuest[1] == 0) {GameStat.mainQuest[1] = 1;}
 if (GameStat.ConvState == 676583 && GameStat.mainQuest[1] == 1) {GameStat.mainQuest[1] = 2;}
 // ObjectsDep[0] stays visible once mainQuest[1] has been started.
 if (GameStat.mainQuest[1] > 0) {ObjectsDep[0].SetActive(true);} else {ObjectsDep[0].SetActive(false);}

 // Grants Item[19] once and raises PlayerMaxHP to 150. Item[19] also shows "Box_player" and
 // changes what codes 2078666 and 9934235 do.
 if (GameStat.ConvState == 2433541 && GameStat.Item[19] == 0) {GameStat.Item[19] = 1; GameStat.PlayerMaxHP = 150;}

 // Leaving with R, or with MenState 4748563, marks mainQuest[0], passes the current position to
 // GameStat.Save under the keys Start reads back, and loads "Bunker" through door 1.
 if (Input.GetKeyDown(KeyCode.R) || GameStat.MenState == 4748563) 
 {
 GameStat.MenState = 0;
 if (GameStat.mainQuest[0] == 0) {GameStat.mainQuest[0] = GameStat.mainQuest[0] + 1;}
 GameStat.Save("BRealm_x", GameStat.PlayerT.position.x);
 GameStat.Save("BRealm_y", GameStat.PlayerT.position.y);
 GameStat.Save("BRealm_z", GameStat.PlayerT.position.z);
 NextLevel("Bunker", 1);
 }

 // Without Item[19], these codes set sideQuest[0] to 101 or 103; with it, they redirect the
 // conversation. In "Bunker", 103 shows ObjectsDep[1] and [2] and changes where code 3959411
 // leads.
 if (GameStat.ConvState == 2078666 && GameStat.Item[19] == 0) {GameStat.sideQuest[0] = 101;}
 if (GameStat.ConvState == 2078666 && GameStat.Item[19] > 0) {GameStat.ConvState = 20786661;}

 if (GameStat.ConvState == 9934235 && GameStat.Item[19] == 0) {GameStat.sideQuest[0] = 103;}
 if (GameStat.ConvState == 9934235 && GameStat.Item[19] > 0) {GameStat.ConvState = 99342351;}

 if (GameStat.ConvState == 3423511) {NextLevel("Bunker", 1);} 
 if (GameStat.ConvState == 3456753 && GameStat.mainQuest[1] == 0) {GameStat.mainQuest[1] = 1;}
 }

 if (GameStat.CurrentScene == "Ending") {
 // Ends a run: the best score is kept, then EndOfGame wipes progress and returns to "Men".
 if (GameStat.MenState == 465794) {CheckScoreEnd(); EndOfGame();}
 // Continues to the menu: the reward from CalcPoints is paid to counter 1 and zeroed, Item[39] is
 // paid to counter 5, Item[27] is cleared, and "Men" is loaded.
 if (GameStat.MenState == 53454626) {CheckScoreEnd(); CoinsHandler.GiveCoin(GiveInfPoints, 1); GiveInfPoints = 0; CoinsHandler.GiveCoin(GameStat.Item[39], 5); GameStat.Item[27] = 0; NextLevel("Men", 0);}

// Only role 1 on platform 0 or 2 sees one of ObjectsDep[1] or [2], chosen by whether any respawn
// remains in UsableItems[0]; in every other case both are hidden.
if (GameStat.PlayerRole == 1) 
{ 
 if (GameStat.TargPlatform == 0 || GameStat.TargPlatform == 2) {
 if (GameStat.UsableItems[0] > 0) {ObjectsDep[1].SetActive(false);} else {ObjectsDep[1].SetActive(true);}
 if (GameStat.UsableItems[0] > 0) {ObjectsDep[2].SetActive(true);} else {ObjectsDep[2].SetActive(false);}}
 else
 {ObjectsDep[1].SetActive(false);
 ObjectsDep[2].SetActive(false);}
 }
else
 {
 ObjectsDep[1].SetActive(false);
 ObjectsDep[2].SetActive(false);
 }

  // On platform 2 this purchase message is never sent.
  if (GameStat.MenState == 4657941 && GameStat.TargPlatform != 2) {ButtionsCl[3].SendMessage("BuyConsumable", (object)0);
 GameStat.MenState = 0;}
 // Uses one respawn: the count is lowered and written to PlayerPrefs before LoadGame, and MenState
 // is then cleared.
 if (GameStat.MenState == 4657943) {GameStat.UsableItems[0] = GameStat.UsableItems[0] - 1; PlayerPrefs.SetInt("UsableItems" + 0, GameStat.UsableItems[0]); GameStat.LoadGame(); GameStat.MenState = 0;}

 // CalcPoints resets sideQuest[0] to 0, so outcomes 102 and 44 are scored only once, while the
 // fixed texts for the other outcome codes are written every frame.
 if (GameStat.sideQuest[0] == 102) {CalcPoints(0);}
 if (GameStat.sideQuest[0] == 104) {ButtionsCl[1].GetComponent<UniButton>().ShowVal("Left the experiment", "Покинул эксперимент");}
 if (GameStat.sideQuest[0] == 101) {ButtionsCl[8].GetComponent<UniButton>().ShowVal("SCP-1499 was lost", "SCP-1499 пропал");}
 if (GameStat.sideQuest[0] == 105) {ButtionsCl[1].GetComponent<UniButton>().ShowVal("The agent went blind and his eyes appeared in the flask.", "Агент ослеп а его глаза появились в колбе.");
 ObjectsDep[0].SetActive(true);}
 if (GameStat.sideQuest[0] == 106) {ButtionsCl[1].GetComponent<UniButton>().ShowVal("Was found after 50 years", "Вышел из двери через 50 лет");}

 if (GameStat.sideQuest[0] == 44) {CalcPoints(1);}
 if (GameStat.sideQuest[0] == 101) {ButtionsCl[1].GetComponent<UniButton>().ShowVal("Survived", "Выжил");}

 if (GameStat.sideQuest[0] == 102 || GameStat.sideQuest[0] == 101 || GameStat.sideQuest[0] == 105 || GameStat.sideQuest[0] == 106) {
 ButtionsCl[8].GetComponent<UniButton>().ShowVal("Not complited", "Не выполнена");
 }

 
 // These labels are refreshed every frame: Item[27] out of 5, the current score and the respawns
 // left.
 ButtionsCl[0].GetComponent<UniButton>().ShowVal(GameStat.Item[27] + "/5", GameStat.Item[27] + "/5");
 ButtionsCl[4].GetComponent<UniButton>().ShowVal("Score: " + GameStat.CurrScore[0], "Счет: " + GameStat.CurrScore[0]);
 ObjectsDep[3].GetComponent<UniButton>().ShowVal("Respawns: " + GameStat.UsableItems[0], "Возрождений: " + GameStat.UsableItems[0]);

 }

 if (GameStat.CurrentScene == "Bunker_combat") {
 // Code 7866763 handles the beacon for sideQuest[18] with ObjectsDep[1] and also sets
 // CoinsTotal[3] to 1 once, which menu code 112 checks. Code 7866764 handles sideQuest[19] with
 // ObjectsDep[2].
 if (GameStat.ConvState == 7866763) {InstallBeacon(18, 1);
 if (GameStat.CoinsTotal[3] == 0) {GameStat.CoinsTotal[3] = 1; CoinsHandler.SaveCoins(3);}}
 if (GameStat.ConvState == 7866764) {InstallBeacon(19, 2);}
 if (GameStat.ConvState == 34546162) {GameStat.sideQuest[0] = 44; NextLevel("Ending", 0);} 
 
 // Variant 35 is moved to 36, and MCompl then sets it to 3; any other value just clears the code.
 if (GameStat.ConvState == 34353412) {if (GameStat.sideQuest[15] == 35) 
 {GameStat.sideQuest[15] = 36; GameStat.ConvState = 0; MCompl();} else {GameStat.ConvState = 0;}}

 if (GameStat.ConvState == 54711341) {NextLevel("Bunker", 2);}

 if (GameStat.ConvState == 345436112) {NextLevel("Bunker", 3);}
 if (GameStat.ConvState == 34546893 && GameStat.sideQuest[15] == 3) {GameStat.sideQuest[0] = 44; NextLevel("Ending", 0);}
 if (GameStat.ConvState == 25483647) {GameStat.sideQuest[0] = 44; NextLevel("Ending", 0);} 
 if (GameStat.ConvState == 35346461) {MCompl();}

 if (GameStat.sideQuest[15] == 3 && GameStat.ConvState == 76783374){GameStat.ConvState = 67833741;}
 if (GameStat.ConvState == 43534638) 
 {GameStat.ConvState = 0; if (GameStat.sideQuest[15] == 20) {MCompl();}}

 // ObjectsDep[3] and ObjectsDep[4] swap while variant 25 is active.
 if (GameStat.sideQuest[15] == 25) 
 {ObjectsDep[3].SetActive(false); ObjectsDep[4].SetActive(true);}
 else
 {ObjectsDep[3].SetActive(true); ObjectsDep[4].SetActive(false);}

 if (GameStat.ConvState == 42343568 && GameStat.sideQuest[15] == 25) {MCompl();}
 }

 if (GameStat.CurrentScene == "Bunker") {

 // CoinsTotal[5] is drawn as up to four objects, one more for each step of 8, starting at 8, 16,
 // 24 and 32. Example: 20 shows ObjectsDep[13] and [14], and 32 shows all four. TakeClip removes 8
 // at a time.
 if (GameStat.CoinsTotal[5] > 7) {ObjectsDep[13].SetActive(true);} else {ObjectsDep[13].SetActive(false);}
 if (GameStat.CoinsTotal[5] > 15) {ObjectsDep[14].SetActive(true);} else {ObjectsDep[14].SetActive(false);}
 if (GameStat.CoinsTotal[5] > 23) {ObjectsDep[15].SetActive(true);} else {ObjectsDep[15].SetActive(false);}
 if (GameStat.CoinsTotal[5] > 31) {ObjectsDep[16].SetActive(true);} else {ObjectsDep[16].SetActive(false);}
 
 if (GameStat.ConvState == 93756232) {NextLevel("Forest", 0);}
 if (GameStat.ConvState == 4534656) {NextLevel("Ending", 0); GameStat.sideQuest[0] = 106;}

 if (GameStat.ConvState == 646546712) {NextLevel("Bunker_combat", 2);}
 if (GameStat.ConvState == 53461933) {NextLevel("Bunker_combat", 4);}

 // The codes 353466221 to 353466226 and 113466221 to 113466226 choose the mission variant in
 // sideQuest[15] (1, 10, 20, 25, 30 or 35), but only while no variant is set. ChoseDQuest clears
 // the code and grants Item[21], and the 113 forms also teleport to ObjectsDep[10].
 if (GameStat.ConvState == 353466221) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 1;} ChoseDQuest();}

 if (GameStat.ConvState == 113466221) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 1;} ChoseDQuest(); GoTo(10);}

 if (GameStat.ConvState == 353466222) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 10;} ChoseDQuest();}

 if (GameStat.ConvState == 113466222) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 10;} ChoseDQuest(); GoTo(10);}

 if (GameStat.ConvState == 353466223) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 20;} ChoseDQuest();}

 if (GameStat.ConvState == 113466223) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 20;} ChoseDQuest(); GoTo(10);}

 if (GameStat.ConvState == 353466224) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 25;} ChoseDQuest();}

 if (GameStat.ConvState == 113466224) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 25;} ChoseDQuest(); GoTo(10);}

 if (GameStat.ConvState == 353466225) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 30;} ChoseDQuest();}

 if (GameStat.ConvState == 113466225) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 30;} ChoseDQuest(); GoTo(10);}

 if (GameStat.ConvState == 353466226) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 35;} ChoseDQuest();}

 if (GameStat.ConvState == 113466226) 
 {if (GameStat.sideQuest[15] == 0) {GameStat.sideQuest[15] = 35;} ChoseDQuest(); GoTo(10);}

 // ConvState is cleared first, so this grants one extra respawn only once, stores it and saves. It
 // also sets sideQuest[14], which hides ObjectsDep[8] from then on.
 if (GameStat.ConvState == 879343673) {GameStat.ConvState = 0;
 GameStat.sideQuest[14] = 1;
 GameStat.UsableItems[0] = GameStat.UsableItems[0] + 1;
 PlayerPrefs.SetInt("UsableItems" + 0, GameStat.UsableItems[0]);
 GameSave();}
 if (GameStat.sideQuest[14] == 1) {ObjectsDep[8].SetActive(false);}

 if (GameStat.ConvState == 23531155) {GameStat.sideQuest[7] = 3;}
 
 if (GameStat.ConvState == 354456112 && GameStat.mainQuest[3] < 5) {GameStat.mainQuest[3] = 5;}

 // mainQuest[4] keeps the last random draw until the next one, and a value of 1 hides
 // ObjectsDep[6].
 if (GameStat.mainQuest[4] == 1) {ObjectsDep[6].SetActive(false);} else {ObjectsDep[6].SetActive(true);}


 // M sets both codes to the same value, so the MenState reset made while ConvState is 0 does not
 // apply while this code is held.
 if (Input.GetKeyDown(KeyCode.M)) {GameStat.MenState = 2434345; GameStat.ConvState = 2434345;}
 // Picks a random destination whose range widens with mainQuest[3]: 0 to 2 draws from 0 to 2, 3 to
 // 5 draws from 0 to 3, and 6 draws from 0 to 4. Example: with mainQuest[3] at 4, a draw of 3
 // resets mainQuest[4] to 0 and loads "Bunker_combat" through door 3. A draw of 4 is only possible
 // at 6 and teleports to ObjectsDep[7]. Any other mainQuest[3] value keeps the previous draw.
 if (GameStat.ConvState == 3425115) 
 {GameStat.ConvState = 0;
 if (GameStat.mainQuest[3] == 0 || GameStat.mainQuest[3] == 1 || GameStat.mainQuest[3] == 2) {GameStat.mainQuest[4] = UnityEngine.Random.Range(0, 3);}
 if (GameStat.mainQuest[3] == 3 || GameStat.mainQuest[3] == 4 || GameStat.mainQuest[3] == 5) {GameStat.mainQuest[4] = UnityEngine.Random.Range(0, 4);}
 if (GameStat.mainQuest[3] == 6) {GameStat.mainQuest[4] = UnityEngine.Random.Range(0, 5);}
 
 if (GameStat.mainQuest[4] == 0 || GameStat.mainQuest[4] == 1 || GameStat.mainQuest[4] == 2) {GoTo(5);}
 if (GameStat.mainQuest[4] == 3) {GameStat.mainQuest[4] = 0; NextLevel("Bunker_combat", 3);}
 if (GameStat.mainQuest[4] == 4) {GoTo(7);}

 // Each use of this code raises mainQuest[3] to at least 2.
 if (GameStat.mainQuest[3] < 2) {GameStat.mainQuest[3] = 2;}}

 if (GameStat.ConvState == 24156741 && GameStat.mainQuest[3] == 0) {GameStat.mainQuest[3] = 1;
 GameStat.CurrScore[0] = GameStat.CurrScore[0] + 1;}
 if (GameStat.mainQuest[3] < 3 && GameStat.ConvState == 45546156) 
 {GameStat.mainQuest[3] = 3;}

 if (GameStat.ConstantItems[1] > 0) {ObjectsDep[4].SetActive(true);} else {ObjectsDep[4].SetActive(false);}

 // While ConvState is 0, MenState is forced to 0 here, so the MenState purchase codes tested
 // further down only act while a conversation code is set.
 if (GameStat.ConvState == 0) 
 {GameStat.MenState = 0;}

 if (GameStat.ConvState == 23423411) {NextLevel("Bunker_combat", 5);}

 if (GameStat.ConvState == 45456123) 
 {
 if (GameStat.sideQuest[11] < 1) {GameStat.sideQuest[11] = 1; UMMessageLine.ShowMsg("You can visit this place.", "Вы можете посетить этот адрес.");}
 GameStat.ConvState = 0; GameStat.MenState = 0;
 }

 if (GameStat.ConvState == 45456124) 
 {
 if (GameStat.sideQuest[16] < 1) {GameStat.sideQuest[16] = 1; UMMessageLine.ShowMsg("You can visit this place.", "Вы можете посетить этот адрес.");}
 GameStat.ConvState = 0; GameStat.MenState = 0;
 }

 if (GameStat.ConvState == 1168894) {GoTo(12);}
 if (GameStat.ConvState == 1168895) {NextLevel("Abandoned", 1);}
 if (GameStat.ConvState == 1168893) {GoTo(9);}

 if (GameStat.mainQuest[1] == 0) {ObjectsDep[3].SetActive(false);} else {ObjectsDep[3].SetActive(true);}

 if (GameStat.sideQuest[0] == 103) {ObjectsDep[1].SetActive(true); ObjectsDep[2].SetActive(true);}
 else
 {ObjectsDep[1].SetActive(false); ObjectsDep[2].SetActive(false);}

 if (GameStat.Item[1] == 0) {ButtionsCl[0].SetActive(true);} else {ButtionsCl[0].SetActive(false);}
 if (GameStat.Item[2] == 0) {ButtionsCl[1].SetActive(true);} else {ButtionsCl[1].SetActive(false);}

 if (GameStat.Item[13] == 1) {ButtionsCl[4].SetActive(false);}

 // ButtionsCl[2] disappears once Item[23] is bought, and ButtionsCl[3] is shown only between
 // buying Item[23] and buying Item[24].
 if (GameStat.Item[23] > 0) {ButtionsCl[2].SetActive(false);}
 if (GameStat.Item[23] == 0 || GameStat.Item[24] > 0) {ButtionsCl[3].SetActive(false);}
 if (GameStat.Item[23] != 0 && GameStat.Item[24] == 0) {ButtionsCl[3].SetActive(true);}

 // Observation purchases pay the price when CoinsTotal[0] is above the price minus 1, for example
 // 50 for Item[23]. GetItem runs whether or not the purchase succeeds, replacing MenState so the
 // code is not retried and saving the counter and the game.
 if (GameStat.MenState == 343411) {if (GameStat.CoinsTotal[0] > 49) 
 {GameStat.Item[23] = 1; GameStat.CoinsTotal[0] = GameStat.CoinsTotal[0] - 50;} 
 else {UMMessageLine.ShowMsg("Not Enough of observations", "Не хватает наблюдений");} 
 GetItem(1);}

 if (GameStat.MenState == 3434112) {if (GameStat.CoinsTotal[0] > 59) 
 {GameStat.Item[24] = 1; GameStat.CoinsTotal[0] = GameStat.CoinsTotal[0] - 60;} 
 else {UMMessageLine.ShowMsg("Not Enough of observations", "Не хватает наблюдений");} 
 GetItem(1);}

 // The first time MenState is 46734, the value GetItem(1) leaves, one more save is made for this
 // scene load.
 if (SaveTrigger == false && GameStat.MenState == 46734) {SaveTrigger = true; GameSave();}
 

 if (GameStat.MenState == 543555) {if (GameStat.CoinsTotal[0] > 9) {GameStat.Item[13] = 1; GameStat.CoinsTotal[0] = GameStat.CoinsTotal[0] - 10; 
 UMMessageLine.ShowMsg("Aim at objects that seem unusual to you and report!", "В миссиях наводите перекрестие на странные объекты и жмите кнопку с прицелом.");} 
 else {UMMessageLine.ShowMsg("Not Enough of observations", "Не хватает наблюдений");} 
 GetItem(1);}

 // ObjectsDep[11] is shown only while Item[28], the beacon count, is 0 or less.
 if (GameStat.Item[28] > 0) 
 {ObjectsDep[11].SetActive(false);}
 else
 {ObjectsDep[11].SetActive(true);}
 if (GameStat.MenState == 295662) {if (GameStat.CoinsTotal[0] > 4) {GameStat.Item[28] = 1; GameStat.CoinsTotal[0] = GameStat.CoinsTotal[0] - 5; 
 UMMessageLine.ShowMsg("Find a suitable place for the beacon and you will not be lost in other worlds.", "Найдите подходящее место для маяка и вы не потеряетесь в чужих мирах.");} 
 else {UMMessageLine.ShowMsg("Not Enough of observations", "Не хватает наблюдений");} 
 GetItem(1);}

 if (GameStat.MenState == 467341) {if (GameStat.CoinsTotal[0] > 59) 
 {GameStat.Item[1] = 1; GameStat.CoinsTotal[0] = GameStat.CoinsTotal[0] - 60;} 
 else {UMMessageLine.ShowMsg("Not Enough of observations", "Не хватает наблюдений");} 
 GetItem(2);}

 if (GameStat.MenState == 3435743) {if (GameStat.CoinsTotal[0] > 99) 
 {GameStat.Item[2] = 1; GameStat.CoinsTotal[0] = GameStat.CoinsTotal[0] - 100;} 
 else {UMMessageLine.ShowMsg("Not Enough of observations", "Не хватает наблюдений");} 
 GetItem(2);} 
 

 // Redirects the conversation according to whether outcome 103 is set.
 if (GameStat.ConvState == 3959411) {if (GameStat.sideQuest[0] == 103) GameStat.ConvState = 3068375; else GameStat.ConvState = 39594;}

 // Sets sideQuest[7] to 1, which changes the mug, box and toaster texts, the TakeItem modifier and
 // the redirects below. It also sets outcome 105.
 if (GameStat.ConvState == 61185411) {GameStat.sideQuest[7] = 1; GameStat.sideQuest[0] = 105;}

if (GameStat.sideQuest[7] == 1) 
 {
 if (GameStat.ConvState == 254671134 || GameStat.ConvState == 34345322) {GameStat.ConvState = 83647135;}
 if (GameStat.ConvState == 4546546) {GameStat.ConvState = 45465467;}
 if (GameStat.ConvState == 9241567) {GameStat.ConvState = 39557177;}
 }
 }
 }

/// <summary>
/// Clears the code so the selection is not repeated next frame, and grants Item[21] if it is not
/// already held.
/// </summary>
public virtual void ChoseDQuest()
 {
 GameStat.ConvState = 0;
 if (GameStat.Item[21] == 0) {GameStat.Item[21] = 1;}
 }

/// <summary>
/// Resets coin counter 0, broadcasts "Reset", resets GameStat and generates a new level seed, then
/// requests "Men" and writes SaveSlot 0 to PlayerPrefs.
/// </summary>
public virtual void EndOfGame()
 {
 CoinsHandler.Reset(0);
 GameStat.Broadcast("Reset");
 GameStat.ResetGame();
 GameStat.GenLvlSeed();
 NextLevel("Men", 0);
 PlayerPrefs.SetInt("SaveSlot", 0);
 }



/// <summary>
/// Keeps the higher of the current and best scores, then passes 0 as the current score to
/// GameStat.Save. Example: a CurrScore of 12 over a TopScore of 9 stores 12, while 8 leaves 9; an
/// equal score is not saved.
/// </summary>
public virtual void CheckScoreEnd()
 {
 if (GameStat.CurrScore[0] > GameStat.TopScore[0]) 
 {GameStat.TopScore[0] = GameStat.CurrScore[0]; GameStat.Save("TopScore", GameStat.TopScore[0]);} GameStat.Save("CurrScore", 0);
 }



/// <summary>
/// Mode 1 leaves MenState 46734 and mode 2 leaves 4673412; any other mode leaves MenState as it is.
/// Coin counter 0 and the game are saved in every case.
/// </summary>
public virtual void GetItem(int ModeScr)
 {
 if (ModeScr == 1) {GameStat.MenState = 46734;}
 if (ModeScr == 2) {GameStat.MenState = 4673412;}
 CoinsHandler.SaveCoins(0);
 GameSave();
 }


/// <summary>
/// Quitting from "Ending" as role 1 keeps the best score and wipes progress, the same way code
/// 465794 does.
/// </summary>
public virtual void OnApplicationQuit()
 {
 if (SceneManager.GetActiveScene().name == "Ending" && GameStat.PlayerRole == 1) {
 if (GameStat.CurrScore[0] > GameStat.TopScore[0]) 
 {GameStat.TopScore[0] = GameStat.CurrScore[0]; GameStat.Save("TopScore", GameStat.TopScore[0]);} GameStat.Save("CurrScore", 0); EndOfGame();
 }
 }



/// <summary>
/// The first call for a quest slot uses one Item[28] and marks the slot; without a beacon it only
/// shows a message, and the slot stays 0. Once the slot is nonzero, each call sends
/// ObjectsDep[RealBeakon] to RadarObj. ConvState is cleared first in every case.
/// </summary>
public virtual void InstallBeacon(int Quest, int RealBeakon)
 {
 GameStat.ConvState = 0;
 if (GameStat.sideQuest[Quest] == 0) 
 {
 if (GameStat.Item[28] < 1) {UMMessageLine.ShowMsg("You do not have a radio beacon.", "У вас нет радиомаяка.");} 
 else {GameStat.sideQuest[Quest] = 1; GameStat.Item[28] = GameStat.Item[28] - 1; 
 UMMessageLine.ShowMsg("Click on the radio beacon to turn it on.", "Нажмите на радиомаяк чтобы включить его.");}
 }
 else {RadarObj.SendMessage("Init", ObjectsDep[RealBeakon]);}
 }




/// <summary>
/// Restores full health on every call, but saves only for role 1.
/// </summary>
public virtual void AgentGameSave()
 {
 GameStat.PlayerHP = GameStat.PlayerMaxHP;
 if (GameStat.PlayerRole == 1) {GameSave();}
 }

/// <summary>
/// The autosave notice is skipped while another message's timer is still running, so that message
/// is not replaced.
/// </summary>
public virtual void GameSave()
 {
 GameStat.SaveGame();
 if (UMMessageLine.MessageTimer <= 0) {UMMessageLine.ShowMsg("Autosave", "Автосохранение");}
 }

/// <summary>
/// ConvState is static and outlives the scene, so clearing it before the load stops the triggering
/// code from firing again in the new scene.
/// </summary>
public virtual void NextLevel(string LevelName, int UsedDoor)
 {
 GameStat.LastEnteredDoor = UsedDoor;
 GameStat.ConvState = 0;
 SceneManager.LoadScene(LevelName);
 }

public virtual void GoTo(GameObject ToBobject)
 {
 GameStat.PlayerT.position = ToBobject.transform.position;
 GameStat.PlayerT.rotation = ToBobject.transform.rotation;
 GameStat.ConvState = 0;
 }

/// <summary>
/// Takes an index into ObjectsDep; for example, 10 is used by the mission teleports, and 17 and 18
/// by the street doors.
/// </summary>
public virtual void GoTo(int ToBobject)
 {
 GameStat.PlayerT.position = ObjectsDep[ToBobject].transform.position;
 GameStat.PlayerT.rotation = ObjectsDep[ToBobject].transform.rotation;
 GameStat.ConvState = 0;
 }

/// <summary>
/// Only the first completion shows the message; a value that is already 3 is left untouched.
/// </summary>
public virtual void MCompl() 
 {
 if (GameStat.sideQuest[15] != 3) {GameStat.sideQuest[15] = 3;
 UMMessageLine.ShowMsg("Mission complete", "Миссия выполнена");}
 }

/// <summary>
/// Starts from 1 for survival or 0 for death and sets the labels to match, then adds 1 for a
/// completed mission (sideQuest[15] at 2 or 3) and 1 when Item[27] is above 4. Example: survived,
/// sideQuest[15] at 3 and Item[27] at 5 shows "+ 3". Resetting sideQuest[0] to 0 stops Update from
/// calling this again.
/// </summary>
public virtual void CalcPoints(int BacePoint)
 {
 GiveInfPoints = BacePoint;
 
 if (GiveInfPoints == 1) {
 ButtionsCl[1].GetComponent<UniButton>().ShowVal("Survived", "Выжил"); 
 ObjectsDep[5].SetActive(false);
 ObjectsDep[4].SetActive(true);} 
 if (GiveInfPoints == 0) 
 {ButtionsCl[1].GetComponent<UniButton>().ShowVal("Dead", "Мертв");
 ObjectsDep[5].SetActive(true);
 ObjectsDep[4].SetActive(false);}

 if (GameStat.sideQuest[15] == 0 || GameStat.sideQuest[15] == 1) 
 {ButtionsCl[8].GetComponent<UniButton>().ShowVal("Not complited", "Не выполнена");}
 if (GameStat.sideQuest[15] == 2 || GameStat.sideQuest[15] == 3) {GiveInfPoints++; ButtionsCl[8].GetComponent<UniButton>().ShowVal("Complited", "Выполнена");}
 if (GameStat.Item[27] > 4) {GiveInfPoints++;}
 ButtionsCl[7].GetComponent<UniButton>().ShowVal("+ " + GiveInfPoints);
 
 GameStat.sideQuest[0] = 0;
 }



/// <summary>
/// The mug texts depend on sideQuest[7]; any value outside 0 to 3 shows nothing.
/// </summary>
public virtual void MugName()
 {
 if (GameStat.sideQuest[7] == 0) {UMMessageLine.ShowMsg("A mug", "Кружка");}
 if (GameStat.sideQuest[7] == 1) {UMMessageLine.ShowMsg("This mug is good. But something is wrong.", "Эта кружка хороша. Но что-то не так.");}
 if (GameStat.sideQuest[7] == 2) {UMMessageLine.ShowMsg("It's just an ordinary mug.", "Это просто обычная кружка.");}
 if (GameStat.sideQuest[7] == 3) {UMMessageLine.ShowMsg("And this is my friend from the kitchen!", "А это мой друг из кухни!");}
 }

public virtual void MugNameP()
 {
 if (GameStat.sideQuest[7] == 0) {UMMessageLine.ShowMsg("A mug", "Кружка");}
 if (GameStat.sideQuest[7] == 1) {UMMessageLine.ShowMsg("This mug is perfect!", "Эта кружка совершенна!");}
 if (GameStat.sideQuest[7] == 2) {UMMessageLine.ShowMsg("This is a perfect mug, the Collector loves such things.", "Это совершенная кружка, Коллекционер любит такие вещи.");}
 if (GameStat.sideQuest[7] == 3) {UMMessageLine.ShowMsg("And this is my best friend from the kitchen!", "А это мой лучший друг из кухни!");}
 }

public virtual void MugTakeN()
 {
 if (GameStat.sideQuest[7] == 0) {UMMessageLine.ShowMsg("I don't need this.", "Зачем собирать кружки?");}
 if (GameStat.sideQuest[7] == 1) {UMMessageLine.ShowMsg("I don't need this imperfect mug.", "Зачем собирать несовершенные кружки?");}
 if (GameStat.sideQuest[7] == 2) {UMMessageLine.ShowMsg("I don't need this.", "Зачем собирать кружки?");}
 if (GameStat.sideQuest[7] == 3) {UMMessageLine.ShowMsg("I will not bother my friends.", "Не буду беспокоить друзей.");}
 }

/// <summary>
/// Only state 1 sets sideQuest[13] to 1, and a later conversation code can raise it to 2.
/// </summary>
public virtual void MugTakeG()
 {
 if (GameStat.sideQuest[7] == 0) {UMMessageLine.ShowMsg("I don't need this.", "Зачем собирать кружки?");}
 if (GameStat.sideQuest[7] == 1) {if (GameStat.sideQuest[13] == 0) {GameStat.sideQuest[13] = 1;} UMMessageLine.ShowMsg("This mug makes you very happy!", "Это кружка очень радует вас!");}
 if (GameStat.sideQuest[7] == 2) {UMMessageLine.ShowMsg("I don't need this.", "Зачем собирать кружки?");}
 if (GameStat.sideQuest[7] == 3) {UMMessageLine.ShowMsg("I will not bother my friends.", "Не буду беспокоить друзей.");}
 }



/// <summary>
/// Raising mainQuest[3] to 6 lets the random destination in "Bunker" reach its widest range.
/// </summary>
public virtual void FutMessF()
 {
 if (GameStat.mainQuest[3] < 6) {GameStat.mainQuest[3] = 6;}
 }


/// <summary>
/// Cycles the sensitivity through 1, 1.5, 2, 2.5 and 3, then back to 1. Example: 2.5 becomes 3, and
/// 3 becomes 1.
/// </summary>
public virtual void ChancheSence ()
 {
 if (GameStat.ContrlSensetinity < 3) {GameStat.ContrlSensetinity = GameStat.ContrlSensetinity + 0.5f;} else {GameStat.ContrlSensetinity = 1;}
 PlayerPrefs.SetFloat("Sens", GameStat.ContrlSensetinity);
 SetIndicator(GameStat.ContrlSensetinity);
 }


/// <summary>
/// Uses exact comparisons, which match because steps of 0.5 starting from 1 are exact in binary
/// floating point.
/// </summary>
public virtual void SetIndicator (float Val)
 {
 if (Val == 1) {ObjectsDep[11].GetComponent<UniButton>().ShowVal("██");}
 if (Val == 1.5f) {ObjectsDep[11].GetComponent<UniButton>().ShowVal("████");}
 if (Val == 2) {ObjectsDep[11].GetComponent<UniButton>().ShowVal("██████");}
 if (Val == 2.5f) {ObjectsDep[11].GetComponent<UniButton>().ShowVal("████████");}
 if (Val == 3) {ObjectsDep[11].GetComponent<UniButton>().ShowVal("██████████");}
 }



public virtual void DoorToStreet() {GoTo(17);}
public virtual void DoorFromStreet() {GoTo(18);}
/// <summary>
/// These messages step sideQuest[11], which code 45456123 starts at 1, up to 2, 3, 4 or 5 without
/// ever lowering it.
/// </summary>
public virtual void AbandonedQuest1() 
 {UMMessageLine.ShowMsg("It's just a painted eye.", "Это просто нарисованный глаз.");
 if (GameStat.sideQuest[11] < 2) {GameStat.sideQuest[11] = 2;}}
public virtual void AbandonedQuest2()
 {UMMessageLine.ShowMsg("Whisper: In room 204.", "Шепот: В 204 комнате.");
 if (GameStat.sideQuest[11] < 3) {GameStat.sideQuest[11] = 3;}}
public virtual void AbandonedQuest3() {UMMessageLine.ShowMsg("Unhealthy atmosphere.", "Нездоровая какая-то атмосфера.");}
public virtual void AbandonedQuest4() {UMMessageLine.ShowMsg("- Why are humans so lazy?", "- Почему люди такие ленивые?");}
public virtual void AbandonedQuest5() {UMMessageLine.ShowMsg("It seems this room should be bigger.", "Кажется, эта комната должна быть больше.");}
public virtual void AbandonedQuest6()
 {UMMessageLine.ShowMsg("Whisper: The eye is badly positioned. I do not see anything. The 306 room is better.", "Шепот: Глаз неудачно расположен. Ничего не вижу. В 306 комнате лучше.");
 if (GameStat.sideQuest[11] < 4) {GameStat.sideQuest[11] = 4;}}
public virtual void AbandonedQuest7()
 {UMMessageLine.ShowMsg("The item will be deposited.", "Предмет будет помещен на хранение.");
 if (GameStat.sideQuest[11] < 5) {GameStat.sideQuest[11] = 5;}}
public virtual void DoorLk() {UMMessageLine.ShowMsg("The door is locked.", "Дверь закрыта.");}
public virtual void DoorStk() {UMMessageLine.ShowMsg("The door seems to be stuck.", "Дверь кажется застряла.");}
public virtual void DoorLkSH() {UMMessageLine.ShowMsg("It looks like the lock is broken. I can't open it.", "Замок заклинило. Эту дверь невозможно открыть.");}
public virtual void SofaOld() {UMMessageLine.ShowMsg("The sofa is very old and stink terrible..", "Диван очень старый и страшно воняет.");}
public virtual void HoboTalk() {UMMessageLine.ShowMsg("- Man, I have a ghost in the closet. Look at that, huh? Room 103.", "- Мужик, у меня призрак в шкафу. Посмотри, а? Комната 103.");}
public virtual void PageBl() {UMMessageLine.ShowMsg("An empty sheet of paper.", "Пустой лист бумаги.");}
public virtual void PhoneA() {UMMessageLine.ShowMsg("The last call was to the police.", "Последний звонок был в полицию.");}
public virtual void MonitorOff() {UMMessageLine.ShowMsg("The monitor does not work.", "Монитор не работает.");}
public virtual void ManDoorBunk() {UMMessageLine.ShowMsg("Someone is holding the door on the other side.", "Кто-то держит дверь с другой стороны.");}
public virtual void OldLamps() {UMMessageLine.ShowMsg("Old emergency lamps.", "Старые аварийные лампы.");}
public virtual void HeadName() {UMMessageLine.ShowMsg("A plastic head.", "Пластиковая голова.");}
public virtual void ToastA() {UMMessageLine.ShowMsg("I must fry the bread!", "Я должен жарить хлеб!");}
public virtual void ToastB() {UMMessageLine.ShowMsg("Agent K***: Please do not eat documents.", "Агент К***:  Пожалуйста, не ешьте документы.");}
/// <summary>
/// sideQuest[8] is set by ShowKey, and the same value also decides which code BlueForestDoor opens.
/// </summary>
public virtual void ReadKey()
 {if (GameStat.sideQuest[8] == 0) {UMMessageLine.ShowMsg("I need to see the key.", "Нужно посмотреть на ключ.");}
 else {UMMessageLine.ShowMsg("- Here is the address corresponding to the coordinates on the key. I can go there.", "Тут есть адрес, соответствующий координатам на ключе. Я могу поехать туда.");}}
public virtual void ShowKey()
 {UMMessageLine.ShowMsg("Blue Key with numbers, you have memorized the numbers.", "Синий ключ с цифрами, вы запомнили цифры.");
 if (GameStat.sideQuest[8] == 0) {GameStat.sideQuest[8] = 1;}}
public virtual void TakeL()
 {if (GameStat.sideQuest[11] < 4) {GameStat.sideQuest[11] = 4;}
 UMMessageLine.ShowMsg("You got the strange letter.", "Вы взяли странное письмо.");}
/// <summary>
/// Pays GiveCoin(7, 0) only on the first read, when mainQuest[3] is raised to 4.
/// </summary>
public virtual void ReadEndNote()
 {if (GameStat.mainQuest[3] < 4) 
 {GameStat.mainQuest[3] = 4; CoinsHandler.GiveCoin(7, 0);
 UMMessageLine.ShowMsg("I've seen enough, it's time to leave.", "Я видел достаточно, пора уходить.");}}
/// <summary>
/// sideQuest[20] is a chain shared with BoxKing and BoxQ. BoxKing sets 1, this method raises 1 to 2
/// in state 3, BoxQ in state 3 raises it to 3 once it is at least 1, and BoxKing at 3 or more sets
/// 4.
/// </summary>
public virtual void TosterQ() 
 {if (GameStat.sideQuest[7] == 0) {if (GameStat.sideQuest[20] == 0) {UMMessageLine.ShowMsg("Old toaster.", "Старый тостер.");} else {UMMessageLine.ShowMsg("Old toaster. I have a strange feeling ...", "Старый тостер. У меня странное чувство...");}}
 if (GameStat.sideQuest[7] == 1) {UMMessageLine.ShowMsg("A beautiful vintage item.", "Прекрасный винтажный предмет.");}
 if (GameStat.sideQuest[7] == 2) {if (GameStat.sideQuest[20] == 0) {UMMessageLine.ShowMsg("Old toaster with an abnormal substance.", "Старый тостер с аномальной сущностью.");}}
 
 if (GameStat.sideQuest[7] == 3) {if (GameStat.sideQuest[20] != 1) {UMMessageLine.ShowMsg("- Hi, toaster, long time no see.", "- Привет, тостер, давно не виделись.");} 
 else {if (GameStat.sideQuest[20] < 2) {GameStat.sideQuest[20] = 2;}
 UMMessageLine.ShowMsg("- Queen of boxes? She disappeared near the static radio tower.", "- Королева коробок? Она пропала у статичной радиовышки.");}}}
/// <summary>
/// Role 1 sets both codes to 4673412 and saves; role 0 only gets a refusal message.
/// </summary>
public virtual void WeaponTerminal()
 {if (GameStat.PlayerRole == 1) {GameStat.MenState = 4673412; GameStat.ConvState = 4673412; GameSave();}
 if (GameStat.PlayerRole == 0) {UMMessageLine.ShowMsg("Low-level personnel. Access is denied.", "Низкоуровневый персонал. Доступ запрещен.");}}
public virtual void BWorldLocked() {UMMessageLine.ShowMsg("No visible way to open this door.", "Нет видимого способа открыть эту дверь.");}
public virtual void GatesStart() {UMMessageLine.ShowMsg("Somewhere there are ordinary people living in a normal world.", "Где-то там живут обычные люди в нормальном мире.");}
/// <summary>
/// Moves 8 from CoinsTotal[5] into Item[39], which "Ending" pays back to counter 5 when the player
/// continues.
/// </summary>
public virtual void TakeClip()
 {
 GameStat.Item[39] = GameStat.Item[39] + 8; GameStat.CoinsTotal[5] = GameStat.CoinsTotal[5] - 8;
 if (GameStat.PlayerRole == 1) {GameSave();}
 CoinsHandler.SaveCoins(5);
 }

/// <summary>
/// Sets sideQuest[21], which menu code 112 needs together with stage 3 before it calls GiveCoin.
/// </summary>
public virtual void SmallBunkerLocated() {

 if (GameStat.sideQuest[21] < 1) {GameStat.sideQuest[21] = 1; UMMessageLine.ShowMsg("It seems that is what I need.", "Кажется, это что нужно.");}}

/// <summary>
/// Chooses one of two conversation codes depending on whether ShowKey has run.
/// </summary>
public virtual void BlueForestDoor() {

 if (GameStat.sideQuest[8] == 0) {GameStat.ConvState = 345734511;}
 if (GameStat.sideQuest[8] > 0) {GameStat.ConvState = 3457345;}}

public virtual void BoxKing() {

 if (GameStat.sideQuest[20] < 3) 
 {
 GameStat.ConvState = 54654625;
 if (GameStat.sideQuest[20] < 1) {GameStat.sideQuest[20] = 1;}
 }
 else
 {UMMessageLine.ShowMsg("Dramatic music is heard: No! It's impossible! Servants, grab him!", "Слышна драматичная музыка: Нет! Это невозможно! Слуги, схватите его!");
 if (GameStat.sideQuest[20] < 4) {GameStat.sideQuest[20] = 4;}}}

public virtual void BoxQ() {

 if (GameStat.sideQuest[7] == 0) {UMMessageLine.ShowMsg("Old wet box.", "Старая мокрая коробка.");}
 if (GameStat.sideQuest[7] == 1) {UMMessageLine.ShowMsg("This dilapidation has its charm!", "В этом обветшании есть свое очарование!");}
 if (GameStat.sideQuest[7] == 3) {
 if (GameStat.sideQuest[20] < 1) {UMMessageLine.ShowMsg("You hear a whisper: Dear Toaster, leave me alone.", "Вы слышите шепот: Милый тостер, оставь меня.");} 
 else {UMMessageLine.ShowMsg("You hear a whisper: Dear Toaster, i will not be back.", "Вы слышите шепот: Милый тостер, я не вернусь.");	
 if (GameStat.sideQuest[20] < 3) {GameStat.sideQuest[20] = 3;}}}
 if (GameStat.sideQuest[7] == 2) {UMMessageLine.ShowMsg("Box with memetic essence inside.", "Коробка с меметической сущностью внутри.");}}

/// <summary>
/// Handles the beacon for sideQuest[22] with ObjectsDep[0], and calls GiveCoin(1, 2) whenever
/// CoinsTotal[2] is 4, whatever the install did.
/// </summary>
public virtual void Beacon22()
 {
 InstallBeacon(22, 0);
 if (GameStat.CoinsTotal[2] == 4) {CoinsHandler.GiveCoin(1, 2);}
 }
}
