/*
 * Builds an endless tile world around the player by filling grid cells near them with randomly
 * chosen tiles whose side labels match their neighbours. Awake reads each tile prefab's ObjectInfo
 * once and registers one entry per usable rotation, and every entry's index doubles as the type
 * stored for a placed tile. Each frame, Update samples 26 random cells around the player.
 * GenerateCreate tries random types against the four neighbours and places the first one that
 * earns a point on every side. Placed tiles are kept per 10x10-cell zone, found through FindZone,
 * which also sets the shared DetectedZone that later calls read.
 */
using UnityEngine;

/// <summary>
/// Auto generating levels for infinity games
/// </summary>

public class LevelGenerate : MonoBehaviour {
	/// <summary>
	/// Object whose GenCollection component supplies the tile prefabs, the start height and the
	/// fixed tile size.
	/// </summary>
	public GameObject GenCollection;
	
	/// <summary>
	/// Zones found so far, as filled through FindZone; ZonesUsing is the index of the last zone
	/// taken.
	/// </summary>
	[HideInInspector]
	public GenerationZones[] GenZones=new GenerationZones[100];
	int ZonesUsing;
	bool ZonesInit;
	
	[System.Serializable]
	public class GeneratedObjecct
	{
		public GameObject GenObject;
		public int PositionX=-1,PositionZ=-1;
		/// <summary>
		/// -1 marks an empty slot; otherwise an index into ObjetsStandart and TileObjectsGen.
		/// </summary>
		public int Type=-1;
	}
	
	/// <summary>
	/// Scratch point: XF/ZF are world coordinates, X/Z the grid cell, and XPr/ZPr the zone that
	/// FindZone last computed.
	/// </summary>
	[System.Serializable]
	public class RandomPointContainer
	{
		public float XF=-1,ZF=-1;
		public int X=-1,Z=-1;
		public int XPr=-1,ZPr=-1;
	}
	[System.Serializable]
	public class GenerationZones
	{
		public int State=0;
		/// <summary>
		/// Count of filled slots in GeneratedObjets, capped at 100; GenerateCreate raises it after
		/// AddObject fills the next slot.
		/// </summary>
		public int GeneradedObj=0;
		public GeneratedObjecct[] GeneratedObjets=new GeneratedObjecct[100];
		public int PositionX=-1,PositionZ=-1;
		public GenerationZones()
		{
			for(int i=0;i<GeneratedObjets.Length;i++)GeneratedObjets[i]=new GeneratedObjecct();
		}
	}
	
	
	[HideInInspector]
	public RandomPointContainer RandomPoint;
	
	[System.Serializable]
	public class ObjectToGenerate
	{
		public float Distance;
		public int Rotation;
		/// <summary>
		/// Each side holds comma-separated labels; CheckNearType counts a side as matching when any
		/// label here equals any label on the neighbour's facing ConnectWith side.
		/// </summary>
		public string[] OwnSidesUpDownLeftRight=new string[4];
		public string[] ConnectWithUpDownLeftRight=new string[4];
		/// <summary>
		/// A true side refuses an empty neighbour cell, so that side earns no point while the cell
		/// is empty.
		/// </summary>
		public bool[] CanNotBeNull=new bool[4];
	}
	//Object which you are wanting to generate
	[HideInInspector]
	public ObjectToGenerate[] ObjetsStandart=new ObjectToGenerate[1000];

	/// <summary>
	/// Width of one grid cell in world units; cell x spans ObjectSize*x to ObjectSize*(x+1).
	/// </summary>
	[HideInInspector]
	public float ObjectSize=15;
	
	public bool DetectSize=true;
	/// <summary>
	/// Half-width of the square around the player from which GenerateScan samples cells.
	/// </summary>
	public float LocationSize=100;
	private int[] NearObjType=new int[4];
	
	private string[] ContactPoints=new string[4];
	private string ScanNear=string.Empty;
	
	/// <summary>
	/// A nonzero X forces every tile in grid column X to type TypeX, and a nonzero Y does the same
	/// for row Y (compared with z); zero leaves the entry off.
	/// </summary>
	[System.Serializable]
	public class FilledXZLines
	{
		public int X,Y;
		public int TypeX,TypeY;
	}
	[HideInInspector]
	public FilledXZLines[] FilledLines=new FilledXZLines[20];
	
	/// <summary>
	/// Shared loop counters; each loop keeps its own slot (0 Awake/Update, 1 attempts, 2-3 label
	/// match, 4 object search, 5 zone search, 6 FilledLines), so nested calls do not overwrite an
	/// outer loop.
	/// </summary>
	private int[] Count=new int[10];
	/// <summary>
	/// Scratch copy of four side values, used while RotateParts permutes them.
	/// </summary>
	private string[] Transit=new string[4];
	
	//Generation
	[HideInInspector]
	public GameObject[] TileObjectsGen=new GameObject[10000];
	/// <summary>
	/// Rises alongside TileObjectsInUse, once for each registered tile entry.
	/// </summary>
	[HideInInspector]
	public int TileObjectsInUsePlus=0;
	[HideInInspector]
	public float MazeStartHight=0;
	[HideInInspector]
	public GameObject PlaceCorrector;
	Vector4[] ConnectTo=new Vector4[200];
	[HideInInspector]
	public int DetectedZone=0;
	void Awake()
	{
		ZonesInit=false;
		MazeStartHight=GenCollection.GetComponent<GenCollection>().StartPointY;
		Count[0]=GenCollection.GetComponent<GenCollection>().TileObjects.Length-1;
		PlaceCorrector=new GameObject("PlaceCorrector");
		// Copy parked far below the level, used only to measure the tile size and then destroyed.
		TempObject=Instantiate(GenCollection.GetComponent<GenCollection>().TileObjects[0],new Vector3(0,-1000,0),Quaternion.identity);
		//Detect object size
		if(!DetectSize)
		{
			ObjectSize=GenCollection.GetComponent<GenCollection>().ObjectSize;
		}
		else if(TempObject.GetComponent<Renderer>()!=null)
		{
			ObjectSize=TempObject.GetComponent<Renderer>().bounds.size.x;	
		}
		else
		{
			ObjectSize=TempObject.GetComponentInChildren<Renderer>().bounds.size.x;	
		}
		Destroy(TempObject);
			
		// Walks the prefab list from the last index down, skipping null slots.
		while(Count[0]>-1)
		{
			if(GenCollection.GetComponent<GenCollection>().TileObjects[Count[0]]!=null)
			{
				// After this call Transit holds the unrotated ConnectWith sides, so the test below
				// treats a tile as symmetric only when all four of those are equal, and registers
				// it once instead of four times.
				RotateParts(0);
				//If is not symetric
				if(Transit[0]!=Transit[1] || Transit[1]!=Transit[2] || Transit[2]!=Transit[3] || Transit[0]!=Transit[2] || Transit[0]!=Transit[3] || Transit[1]!=Transit[3])
				{
					RotateParts(1);
					RotateParts(2);
					RotateParts(3);
				}
			}
			Count[0]--;
		}
	}
	
	/// <summary>
	/// Maps a cell to its zone by dividing by 10: x 0..9 gives 0, x -1..-10 gives -1, and x=-15
	/// gives -15/10=-1, then -2. The result lands in RandomPoint.XPr/ZPr and DetectedZone, which
	/// later calls read.
	/// </summary>
	public void FindZone(int x,int z)
	{
		if(x<0 && x >-11)
		{
			RandomPoint.XPr=-1;
		}
		if(z<0 && z>-11)
		{
			RandomPoint.ZPr=-1;
		}
		if(x>-1)
		{
			RandomPoint.XPr=x/10;
		}
		if(z>-1)
		{
			RandomPoint.ZPr=z/10;
		}
		if(x<-10)
		{
			RandomPoint.XPr=x/10;
			RandomPoint.XPr--;
		}
		if(z<-10)
		{
			RandomPoint.ZPr=z/10;
			RandomPoint.ZPr--;
		}
		// The first call takes slot 0 without searching.
		if(!ZonesInit)
		{
			DetectedZone=0;
			ZonesUsing=0;
			GenZones[DetectedZone].State=1;
			GenZones[DetectedZone].PositionX=RandomPoint.XPr;
			GenZones[DetectedZone].PositionZ=RandomPoint.ZPr;
			ZonesInit=true;
		}
		else
		{
			Count[5]=GenZones.Length-1;
			// Searches from the last slot down for a live zone at these coordinates.
			while(Count[5]>-1)
			{
				if(GenZones[Count[5]]!=null && GenZones[Count[5]].State==1 && GenZones[Count[5]].PositionX==RandomPoint.XPr && GenZones[Count[5]].PositionZ==RandomPoint.ZPr)	{
					DetectedZone=Count[5];
					// On a match the counter goes to -2 and then -3, so it skips the -1 test below
					// and no new zone is made.
					Count[5]=-2;
				}
				Count[5]--;
				// Reaching exactly -1 means no zone matched, so the next free slot becomes this
				// zone and the loop ends.
				if(Count[5]==-1)
				{
					ZonesUsing++;
					// The zone list grows past its last slot, so a long walk keeps every zone.
					if(ZonesUsing==GenZones.Length)System.Array.Resize(ref GenZones,GenZones.Length+100);
					if(GenZones[ZonesUsing]==null)GenZones[ZonesUsing]=new GenerationZones();
					GenZones[ZonesUsing].State=1;
					GenZones[ZonesUsing].PositionX=RandomPoint.XPr;
					GenZones[ZonesUsing].PositionZ=RandomPoint.ZPr;
					DetectedZone=ZonesUsing;
				}
			}
		}
	}
	/// <summary>
	/// Places prefab Obj in cell (x,z), turned by GenRotationValue degrees about Y, and records it
	/// in the cell's zone; it writes the slot at GeneradedObj and leaves that count for the caller
	/// to raise. With 100 objects in the zone it does nothing.
	/// </summary>
	public void AddObject(GameObject Obj,int x,int z,int Ty,int GenRotationValue)
	{
		FindZone(x,z);
		if(GenZones[DetectedZone].GeneradedObj<100)
		{
			GenRotation=Quaternion.Euler(0,GenRotationValue,0);
			GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].GenObject=Instantiate(Obj,Vector3.zero,GenRotation);
			GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].PositionX=x;
			GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].PositionZ=z;
			GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].Type=Ty;

			//Correct object place
			PlaceCorrector.transform.position=new Vector3(GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].GenObject.GetComponentInChildren<Renderer>().bounds.center.x,GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].GenObject.transform.position.y,GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].GenObject.GetComponentInChildren<Renderer>().bounds.center.z);
			GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].GenObject.transform.parent=PlaceCorrector.transform;
			// The tile was parented to a helper at its renderer's centre, so moving the helper
			// puts that centre in the middle of the cell: with ObjectSize 15 and x=2, 15*2+7.5 =
			// 37.5.
			PlaceCorrector.transform.position=new Vector3(((ObjectSize*x)+(ObjectSize/2)),MazeStartHight,((ObjectSize*z)+(ObjectSize/2)));
			GenZones[DetectedZone].GeneratedObjets[GenZones[DetectedZone].GeneradedObj].GenObject.transform.parent=null;
		}
	}

	
	/// <summary>
	/// Reports whether a placed tile occupies cell (x,z), scanning only that cell's zone. It also
	/// moves DetectedZone to that zone.
	/// </summary>
	public bool FindObject(int x,int z)
	{
		FindZone(x,z);
		Count[4]=GenZones[DetectedZone].GeneratedObjets.Length-1;
		while(Count[4]>-1)
		{
			if(GenZones[DetectedZone].GeneratedObjets[Count[4]]!=null && GenZones[DetectedZone].GeneratedObjets[Count[4]].Type!=-1 && GenZones[DetectedZone].GeneratedObjets[Count[4]].PositionX==x && GenZones[DetectedZone].GeneratedObjets[Count[4]].PositionZ==z)
			{
				return(true);
			}
			Count[4]--;
		}
		return(false);
	}
	/// <summary>
	/// Same search as FindObject, but returns the stored type, or -1 when the cell is empty.
	/// </summary>
	public int GetObjectType(int x,int z)
	{
		FindZone(x,z);
		Count[4]=GenZones[DetectedZone].GeneratedObjets.Length-1;
		while(Count[4]>-1)
		{
			if(GenZones[DetectedZone].GeneratedObjets[Count[4]].Type!=-1 && GenZones[DetectedZone].GeneratedObjets[Count[4]].PositionX==x && GenZones[DetectedZone].GeneratedObjets[Count[4]].PositionZ==z)
			{
				return(GenZones[DetectedZone].GeneratedObjets[Count[4]].Type);
			}
			Count[4]--;
		}
		return(-1);
	}
	
	
	/// <summary>
	/// Adds one entry for tile Count[0] at the end of TileObjectsGen and ObjetsStandart, with its
	/// side data turned by Mode quarter turns (0-3). The sides are ordered up, down, left, right;
	/// for Mode 1 the new up is the old left, down the old right, left the old down and right the
	/// old up.
	/// </summary>
	void RotateParts(int Mode)
	{
		TileObjectsGen[TileObjectsInUse]=GenCollection.GetComponent<GenCollection>().TileObjects[Count[0]];
		TempObject=Instantiate(TileObjectsGen[TileObjectsInUse],new Vector3(0,-1000,0),Quaternion.identity);
		// Side data is read from the ObjectInfo component on the temporary copy.
		ObjetsStandart[TileObjectsInUse]=new ObjectToGenerate();
		
		ObjetsStandart[TileObjectsInUse].Distance=TempObject.GetComponent<ObjectInfo>().Distance;
		
		ObjetsStandart[TileObjectsInUse].CanNotBeNull[0]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[0]);
		ObjetsStandart[TileObjectsInUse].CanNotBeNull[1]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[1]);
		ObjetsStandart[TileObjectsInUse].CanNotBeNull[2]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[2]);
		ObjetsStandart[TileObjectsInUse].CanNotBeNull[3]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[3]);
		
		ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[0]=(TempObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[0]);
		ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[1]=(TempObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[1]);
		ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[2]=(TempObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[2]);
		ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[3]=(TempObject.GetComponent<ObjectInfo>().OwnSidesUpDownLeftRight[3]);
		
		Transit[0]=ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[0];
		Transit[1]=ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[1];
		Transit[2]=ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[2];
		Transit[3]=ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[3];
		
		if(Mode==1)
		{
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[0]=Transit[2];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[1]=Transit[3];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[2]=Transit[1];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[3]=Transit[0];
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[0]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[2]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[1]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[3]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[2]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[1]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[3]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[0]);
		}
		if(Mode==2)
		{
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[0]=Transit[1];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[1]=Transit[0];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[2]=Transit[3];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[3]=Transit[2];
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[0]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[1]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[1]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[0]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[2]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[3]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[3]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[2]);
		}
		if(Mode==3)
		{
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[0]=Transit[3];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[1]=Transit[2];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[2]=Transit[0];
			ObjetsStandart[TileObjectsInUse].OwnSidesUpDownLeftRight[3]=Transit[1];
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[0]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[3]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[1]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[2]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[2]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[0]);
			ObjetsStandart[TileObjectsInUse].CanNotBeNull[3]=(TempObject.GetComponent<ObjectInfo>().CanNotBeEmpty[1]);
		}
		
		ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[0]=(TempObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[0]);
		ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[1]=(TempObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[1]);
		ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[2]=(TempObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[2]);
		ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[3]=(TempObject.GetComponent<ObjectInfo>().ConnectWithUpDownLeftRight[3]);
		
		// ConnectWith sides are permuted the same way as OwnSides above.
		Transit[0]=ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[0];
		Transit[1]=ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[1];
		Transit[2]=ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[2];
		Transit[3]=ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[3];
		
		if(Mode==1)
		{
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[0]=Transit[2];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[1]=Transit[3];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[2]=Transit[1];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[3]=Transit[0];
		}
		if(Mode==2)
		{
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[0]=Transit[1];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[1]=Transit[0];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[2]=Transit[3];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[3]=Transit[2];
		}
		if(Mode==3)
		{
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[0]=Transit[3];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[1]=Transit[2];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[2]=Transit[0];
			ObjetsStandart[TileObjectsInUse].ConnectWithUpDownLeftRight[3]=Transit[1];
		}
		// Rotation in degrees that AddObject applies when placing this entry.
		ObjetsStandart[TileObjectsInUse].Rotation=(Mode*90);
		Destroy(TempObject);
		// The next entry goes in the next slot, so entries stay in registration order and their
		// indices serve as types.
		TileObjectsInUse++;
		TileObjectsInUsePlus++;
	}
	int TileObjectsInUse=0;
	public static GameObject Player;
	public static Transform PlayerT;
	int ChosenObject=0;
	int RelevancePoints=0;
	int StartCoord=0;
	int GetTypeVal=0;
	bool Init=false;
	Vector3 PlayerPlace=new Vector3(0,0,0);
	float DistanceFromStart=0;
	private GameObject TempObject;
	private Quaternion GenRotation;
	/// <summary>
	/// Until a Player-tagged object exists, each frame only ensures the origin tile and retries the
	/// search. After that it samples 26 cells per frame (Count[0] from 25 down to 0).
	/// </summary>
	void Update()
	{
		if(!Init)
		{
			if(!FindObject(0,0))
			{
				GenerateCreate(0,0,0);
			}
			Player=GameObject.FindWithTag("Player");
			if(Player != null)
			{
				PlayerT=(Player.transform);
				Init=true;
			}
		}
		else
		{
			// GenerateCreate compares this distance with each tile's Distance, so tiles with a
			// larger Distance appear only farther from the start point.
			DistanceFromStart=Vector3.Distance(PlayerT.position,new Vector3(0,MazeStartHight,0));
			PlayerPlace.x=Mathf.Round(PlayerT.position.x);
			PlayerPlace.z=Mathf.Round(PlayerT.position.z);
			Count[0]=25;
			while(Count[0]>-1)
			{
				GenerateScan();
				Count[0]-=1;
			}
		}
		if(Count[0]>5)
		{
			Count[0]-=1;
		}
	}
	
	/// <summary>
	/// Picks one random cell inside the square around the player and fills it if empty.
	/// </summary>
	void GenerateScan()
	{
		RandomPoint.XF=Random.Range(PlayerT.position.x-LocationSize,(PlayerT.position.x+LocationSize));
		RandomPoint.ZF=Random.Range(PlayerT.position.z-LocationSize,(PlayerT.position.z+LocationSize));
		// Rounds world position to a cell: XF 40 with ObjectSize 15 gives 2.67, so cell 3.
		RandomPoint.X=Mathf.RoundToInt(RandomPoint.XF/ObjectSize);
		RandomPoint.Z=Mathf.RoundToInt(RandomPoint.ZF/ObjectSize);
		if(!FindObject(RandomPoint.X,RandomPoint.Z))
		{
			GenerateCreate(RandomPoint.X,0,RandomPoint.Z);
		}
	}
	/// <summary>
	/// Tries random tile types until one fits cell (rpx,rpz), at most TileObjectsInUse+1 attempts,
	/// and places the fitting one. An attempt ends the search when a FilledLines entry forces the
	/// type, or when the player is closer to the start than the chosen tile's Distance; the second
	/// case places nothing.
	/// </summary>
	public void GenerateCreate(int rpx,int rpy,int rpz)
	{
		
		Count[1]=TileObjectsInUse;
		while(Count[1]>-1)
		{
			RelevancePoints=0;
			// Any registered entry, rotations included, may be drawn.
			ChosenObject=Random.Range(0,TileObjectsInUse);
			Count[6]=FilledLines.Length-1;
			while(Count[6]>-1)
			{
				if(FilledLines[Count[6]]!=null)
				{
					// A forced type sets RelevancePoints to 4, which skips the neighbour checks
					// and leads straight to placement below.
					if(FilledLines[Count[6]].X!=0 && rpx==FilledLines[Count[6]].X)
					{
						ChosenObject=FilledLines[Count[6]].TypeX;
						RelevancePoints=4;
					}
					if(FilledLines[Count[6]].Y!=0 && rpz==FilledLines[Count[6]].Y)
					{
						ChosenObject=FilledLines[Count[6]].TypeY;
						RelevancePoints=4;
					}
				}
				Count[6]--;
			}
			// Each neighbour adds at most one point: index 0 is x+1, 1 is x-1, 2 is z+1, 3 is z-1.
			// An empty neighbour earns it unless the side forbids emptiness; an occupied one earns
			// it through a label match.
			if(DistanceFromStart>=ObjetsStandart[ChosenObject].Distance && RelevancePoints<4)
			{
				Count[2]=0;
				if(!FindObject(rpx+1,rpz))
				{
					NearObjType[0]=-1;
					if(!ObjetsStandart[ChosenObject].CanNotBeNull[0])
					{
						RelevancePoints++;
					}
					ContactPoints[0]=string.Empty;
				}
				else
				{
					NearObjType[0]=GetObjectType(rpx+1,rpz);
					CheckNearType(0);
				}
				if(!FindObject(rpx-1,rpz))
				{
					NearObjType[1]=-1;
					if(!ObjetsStandart[ChosenObject].CanNotBeNull[1])
					{
						RelevancePoints++;
					}
					ContactPoints[1]=string.Empty;
					
				}
				else
				{
					NearObjType[1]=GetObjectType(rpx-1,rpz);
					CheckNearType(1);
				}
				if(!FindObject(rpx,rpz+1))
				{
					NearObjType[2]=-1;
					if(!ObjetsStandart[ChosenObject].CanNotBeNull[2])
					{
						RelevancePoints++;
					}
					ContactPoints[2]=string.Empty;
				}
				else
				{
					NearObjType[2]=GetObjectType(rpx,rpz+1);
					CheckNearType(2);
				}
				if(!FindObject(rpx,rpz-1))
				{
					NearObjType[3]=-1;
					if(!ObjetsStandart[ChosenObject].CanNotBeNull[3])
					{
						RelevancePoints++;
					}
					ContactPoints[3]=string.Empty;
				}
				else
				{
					NearObjType[3]=GetObjectType(rpx,rpz-1);
					CheckNearType(3);
				}
				// Four points means every side fits, so the search stops and this choice is kept.
				if(RelevancePoints==4)
				{
					Count[1]=-1;
				}
				else
				{
					Count[1]-=1;
				}
			}
			else
			{
				Count[1]=-1;
			}
		}
		// AddObject runs FindZone for the target cell again, since the neighbour lookups have
		// moved DetectedZone, so the count below rises in the zone that got the tile.
		if(RelevancePoints==4)
		{
			AddObject(TileObjectsGen[ChosenObject],rpx,rpz,ChosenObject,ObjetsStandart[ChosenObject].Rotation);
			if(GenZones[DetectedZone].GeneradedObj<100)
			{
				GenZones[DetectedZone].GeneradedObj++;
			}
		}
	}
	/// <summary>
	/// Scores side Mode of the candidate against the occupied neighbour there: the candidate's own
	/// labels on that side are compared with the neighbour's ConnectWith labels on the side facing
	/// back (0 with 1, 2 with 3). Any shared label adds one point.
	/// </summary>
	void CheckNearType(int Mode)
	{
		if(Mode==0)
		{
			ContactPoints[0]=ObjetsStandart[NearObjType[0]].ConnectWithUpDownLeftRight[1];
		}
		if(Mode==1)
		{
			ContactPoints[1]=ObjetsStandart[NearObjType[1]].ConnectWithUpDownLeftRight[0];
		}
		if(Mode==2)
		{
			ContactPoints[2]=ObjetsStandart[NearObjType[2]].ConnectWithUpDownLeftRight[3];
		}
		if(Mode==3)
		{
			ContactPoints[3]=ObjetsStandart[NearObjType[3]].ConnectWithUpDownLeftRight[2];
		}
		
		//one side
		char SplitValue = ',';
        // Own "road,grass" against neighbour "water,road" shares "road", giving +1.
        string[] NearSides= ContactPoints[Mode].Split(SplitValue);
        string[] OwnSide= ObjetsStandart[ChosenObject].OwnSidesUpDownLeftRight[Mode].Split(SplitValue);
        Count[3]=OwnSide.Length-1;
        while(Count[3]>-1)
        {
        	Count[2]=NearSides.Length-1;
        	while(Count[2]>-1)
        	{
        		// After the first match both counters are set to -1, so each side adds at most one
        		// point.
        		if(OwnSide[Count[3]]==NearSides[Count[2]])
        		{
        			RelevancePoints++;
        			Count[2]=-1;
        			Count[3]=-1;
        		}
        		Count[2]--;
        	}
        	Count[3]--;
        }
	}
}
