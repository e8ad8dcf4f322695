/*
 * Runs a turn-based fight as a state machine on GameStat.Turn. 0 means no battle and 1 starts the
 * monster's turn. 2 waits about one second, then the monster hits and the turn moves to 3. At 3
 * the player picks an action in OnGUI. CalcAttack sets 4 for a hit or 5 for a miss, and both
 * return to 1 unless the hit leaves the monster with no HP. Fight data lives in static fields, so
 * every instance shares it.
 */
using UnityEngine;

[System.Serializable]
public class TurnBasedBattle : MonoBehaviour {

		public Texture[] BackGround = new Texture[5];
		
		/// <summary>
		/// Static layout rects rebuilt from the screen size by Update. Only slots 0 to 5 are used.
		/// </summary>
		[System.NonSerialized]public static Rect[] ObjectsR = new Rect[50];
		private GUIStyle LocalSmallText;
		private GUIStyle ActiveText;
		
	[System.NonSerialized]public static string MonsterName = "";
	[System.NonSerialized]public static float MonsterStartHP = 0;
	[System.NonSerialized]public static float MonsterHP = 0;
	[System.NonSerialized]public static float MonsterDamage = 0;
		[System.NonSerialized]public static int DealedDmg = 0;
		[System.NonSerialized]public static int DealedDmgByPlayer = 0;
		[System.NonSerialized]public static float PlayerAttack = 0;
		/// <summary>
		/// Multiplier on the next attack. Concentrate raises it by 1, and a hit resets it to 1.
		/// </summary>
		[System.NonSerialized]public static int AttackModifer = 1;
		
		[System.NonSerialized]public static GameObject MonsterObject;

		public int[] WeaponID = new int[10];
		
	     [System.NonSerialized]public static float TurnTimer = 0;

		[System.NonSerialized]public static int RandomV;
		
		/// <summary>
		/// Frames left before the Alpha2 key shortcut can trigger Concentrate again.
		/// </summary>
		[System.NonSerialized]public static int TimerCon;

       public virtual void Awake()
       {
        // Starts every scene with no battle in progress.
        GameStat.Turn = 0;
       }

		public virtual void  Start ()
		{
			
			LocalSmallText = UMStats.SWLO;
			ActiveText = UMStats.AMG;
			
		}
		
		private int Count;
		
		public virtual void  Update ()
		{
		
		    if(Count > 0)
		    Count --;
		    else
		    {
		            // The layout is rebuilt on the first frame and then every 21st frame, so
		            // screen-size changes are picked up with a short lag.
		            Count = 20;
		    
		    /* MonsterWindow */ ObjectsR[0] = new Rect (Screen.width*0.7f,Screen.height*0.6f,Screen.width*0.3f,Screen.height*0.4f);
			/* Monster name */ ObjectsR[1] = new Rect (Screen.width*0.72f,Screen.height*0.6f,Screen.width*0.26f,Screen.height*0.1f);
			/* - HP */ ObjectsR[2] = new Rect (Screen.width*0.72f,Screen.height*0.7f,Screen.width*0.26f,Screen.height*0.1f);
			
			/* Window1 */ ObjectsR[3] = new Rect (Screen.width*0.2f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.05f);
			/* Window1 */ ObjectsR[4] = new Rect (Screen.width*0,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.05f);
			/* Window1 */ ObjectsR[5] = new Rect (Screen.width*0.2f,Screen.height*0.5f,Screen.width*0.2f,Screen.height*0.05f);
		    }
		    
	        if( TimerCon > 0) TimerCon --;
			
			switch (GameStat.Turn)
			{
			// Turn 1 lasts one frame and only arms the one-second timer for turn 2.
			case 1:
				GameStat.Turn = 2;
				TurnTimer = 1;
				break;
				
			case 2:
			
			    // Uses scaled time, so the wait follows the current time scale.
			    if(TurnTimer > 0)
			    TurnTimer -= 1*Time.deltaTime;
				
				if(TurnTimer <= 0)
				{
					GameStat.Turn = 3;
				
				// Turn is set to 3 before DamagePlayer, which may change it to 0 if the player
				// would die.
				DamagePlayer();
				}

				break;
				
				case 4:
				DamageToMonster();

				FlyingNumbers.ShowN(DealedDmgByPlayer);
				
				// For example, MonsterHP 30 and a 35-point hit end the battle (Turn 0). A 20-point
				// hit starts the monster's next turn.
				if(MonsterHP - DealedDmgByPlayer > 0)
				GameStat.Turn = 1;
				else
				GameStat.Turn = 0;
				break;
				
				case 5://miss
				FlyingNumbers.ShowN("miss");
				GameStat.Turn = 1;
				break;
				            
			}
		}

		public virtual void OnGUI()
		{
			if(GameStat.Turn > 0)
			{
			
			    GUI.DrawTexture (ObjectsR[0], BackGround[0]);
			    GUI.Label (ObjectsR[1], (MonsterName + " " + UMLang.AttackYou), LocalSmallText);
			}
			
			// Turn 3 is the player's choice. Options are shown as buttons with number-key
			// shortcuts.
			if(GameStat.Turn == 3)
			{
			    GUI.Label (ObjectsR[2], (" - " + DealedDmg + " HP"), LocalSmallText);

			GUI.DrawTexture (ObjectsR[3], BackGround[1]);
			if(GUI.Button (ObjectsR[3], ("1. Attack" + " x" + AttackModifer), ActiveText))
			    CalcAttack(20);

			if(Input.GetKeyDown(KeyCode.Alpha1))
			    CalcAttack(20);
			
			// Requires more than 10 MP, so 11 is the minimum. The button has no cooldown, but the
			// Alpha2 key is limited by TimerCon to once per 10 frames.
			if(GameStat.PlayerMP > 10)
			{
			GUI.DrawTexture (ObjectsR[4], BackGround[1]);
			if(GUI.Button (ObjectsR[4], ("2. Concentrate"), ActiveText))
			    {
	            GameStat.PlayerMP -= 10;
			    AttackModifer ++;
			    }
			    
			    if(Input.GetKeyDown(KeyCode.Alpha2) && TimerCon == 0)
			        {
			            GameStat.PlayerMP -= 10;
			            AttackModifer ++;
			            TimerCon = 10;
			        }
			 }
			 
			 // The third option appears only if the player holds the item named by WeaponID[0]. It
			 // uses base attack 40 instead of 20.
			 if(GameStat.Item[WeaponID[0]] > 0)
			{
			    GUI.DrawTexture (ObjectsR[5], BackGround[1]);
			if(GUI.Button (ObjectsR[5], ("3. "+"Knife"), ActiveText))
			    CalcAttack(40);

			if(Input.GetKeyDown(KeyCode.Alpha3))
			    CalcAttack(40);
			}
			}
		}
		
		public virtual void DamagePlayer ()
		{
			// The death check uses the full MonsterDamage before rolling. The roll below still
			// hits the player even when the battle ends here.
			if(GameStat.PlayerHP - MonsterDamage <= 0)
			GameStat.Turn = 0;

			// A float roll between half and full MonsterDamage, truncated. MonsterDamage 10 gives
			// 5 to 10.
			DealedDmg = (int)Random.Range(MonsterDamage/2, MonsterDamage);

			GameStat.DamagePlayer(DealedDmg);
            
		}
		
		public virtual void DamageToMonster ()
		{
			// Rolls between half and full PlayerAttack: for example, attack 60 hits for 30 to 60.
			// The value is passed to the monster object by SendMessage.
			DealedDmgByPlayer = (int)Random.Range(PlayerAttack/2, PlayerAttack);

			MonsterObject.SendMessage("TakeDamage", DealedDmgByPlayer);
		}
		public virtual void  CalcAttack ( int BaceAtk  )
		{
		// Random.Range with ints excludes 100, so values run from 0 to 99. The 29 values from 71
		// to 99 miss, a 29% miss chance, and a miss keeps the current modifier.
		RandomV = Random.Range(0, 100);
		
		if(RandomV > 70)
		GameStat.Turn = 5;
		else
		{
		// For example, base 20 with modifier 3 gives attack 60. The modifier then resets to 1 for
		// later turns.
		PlayerAttack = BaceAtk*AttackModifer;
		GameStat.Turn = 4;
		
		AttackModifer = 1;
		}
		}
}
