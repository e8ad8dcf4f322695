using UnityEngine;

/// <summary>
/// A monster (tagged Monster). It walks to the waypoint it was given and there asks that waypoint's
/// WID for the next; with a WaypointScanner it walks to the points the scanner finds instead. Damage
/// lowers HP; at 0 it stops and stays, and every quest scan counts it once as killed. Once it reaches
/// the player it hits it every HitInterval seconds, or, in a scene with a TurnBasedBattle, opens the
/// battle once; a tap (Click3P) marks it for the player's attack.
/// </summary>
[System.Serializable]
public class Monster : MonoBehaviour
{
	public string[] MonsterName = new string[2];
	public float HP = 100;
	public float Speed = 2;
	public float Damage = 10;
	const float Reach = 1.5f;
	const float HitInterval = 1;
	float HitTimer;
	bool BattleStarted;
	bool InBattleScene;
	Transform Target;
	CharacterController Controller;
	WaypointScanner Scanner;

	public virtual void Start()
	{
		Controller = GetComponent<CharacterController>();
		Scanner = GetComponent<WaypointScanner>();
		InBattleScene = FindObjectsOfType(typeof(TurnBasedBattle)).Length > 0;
		if (Scanner != null)
		{
			Scanner.StartScan();
		}
		else
		{
			// Without a scanner the walk starts at the nearest waypoint.
			float Nearest = float.MaxValue;
			foreach (GameObject Way in GameObject.FindGameObjectsWithTag("AdvansedWaypoint"))
			{
				if (Vector3.Distance(Way.transform.position, transform.position) < Nearest)
				{
					Nearest = Vector3.Distance(Way.transform.position, transform.position);
					Target = Way.transform;
				}
			}
		}
	}

	public virtual void Update()
	{
		// The battle with this monster predicts the kill from its HP before the hit: kept current here.
		if (TurnBasedBattle.MonsterObject == gameObject)
		{
			TurnBasedBattle.MonsterHP = HP;
		}
		if (HP > 0 && Target != null)
		{
			Vector3 Way = Target.position - transform.position;
			Way.y = 0;
			if (Way.magnitude > 1)
			{
				transform.LookAt(transform.position + Way);
				if (Controller != null)
				{
					Controller.SimpleMove(Way.normalized * Speed);
				}
				else
				{
					transform.position += Way.normalized * Speed * Time.deltaTime;
				}
			}
			else
			{
				Arrive();
			}
		}
		if (HitTimer > 0)
		{
			HitTimer -= Time.deltaTime;
		}
		if (HP > 0 && GameStat.PlayerHP > 0 && GameStat.PlayerO != null && Vector3.Distance(GameStat.PlayerO.transform.position, transform.position) <= Reach)
		{
			AttackPlayer();
		}
	}

	void AttackPlayer()
	{
		if (InBattleScene)
		{
			if (!BattleStarted && GameStat.Turn == 0)
			{
				BattleStarted = true;
				TurnBasedBattle.MonsterObject = gameObject;
				TurnBasedBattle.MonsterName = MonsterName[GameStat.Lang];
				TurnBasedBattle.MonsterStartHP = HP;
				TurnBasedBattle.MonsterHP = HP;
				TurnBasedBattle.MonsterDamage = Damage;
				GameStat.Turn = 1;
			}
		}
		else if (HitTimer <= 0)
		{
			HitTimer = HitInterval;
			GameStat.PlayerO.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void Click3P()
	{
		GameStat.AttackDetected = true;
	}

	void Arrive()
	{
		// Target is cleared first: the waypoint answers at once with FindNextWaypoint.
		AdvansedWaypoint Waypoint = Target.GetComponent<AdvansedWaypoint>();
		Target = null;
		if (Waypoint != null)
		{
			Waypoint.WID(gameObject);
		}
		else if (Scanner != null)
		{
			Scanner.StartScan();
		}
	}

	public virtual void TakeDamage(float Damage)
	{
		HP = HP - Damage;
	}

	public virtual float MonsterHPCheck()
	{
		return HP;
	}

	public virtual void MonsterCheck()
	{
		if (HP <= 0)
		{
			Connector.MonsterKilled++;
		}
	}

	public virtual void FindNextWaypoint(GameObject Waypoint)
	{
		Target = Waypoint.transform;
	}

	public virtual void GetWaypoint(GameObject Point)
	{
		Target = Point.transform;
	}
}
