/*
 * Spawns at most one waiting VIP car at a time from the shared pool and tracks spawned cars in
 * VipcarList. VipCarGo starts a repeating CreateVipCar timer. IsAlive blocks new spawns until the
 * current car clears it when the player answers its tap. VipCar.Reset removes cars from the list
 * when they finish. AllClear stops the timer and hides every listed car.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class VipCarManager : MonoBehaviour
{
	public static VipCarManager Instance
	{
		get
		{
			return VipCarManager.instance;
		}
		set
		{
			VipCarManager.instance = value;
		}
	}

	public bool IsAlive
	{
		get
		{
			return this.isAlive;
		}
		set
		{
			this.isAlive = value;
		}
	}

	public List<GameObject> VipcarList
	{
		get
		{
			return this.vipcarList;
		}
		set
		{
			this.vipcarList = value;
		}
	}

	public SpawnPool Spawnpool
	{
		get
		{
			return this.spawnpool;
		}
		set
		{
			this.spawnpool = value;
		}
	}

	public int RandomTag
	{
		get
		{
			return this.randomTag;
		}
		set
		{
			this.randomTag = value;
		}
	}

	private void Awake()
	{
		VipCarManager.Instance = this;
		// Needs FamilyManager.instance to be set before this Awake runs.
		this.Spawnpool = FamilyManager.instance.SpawnPool;
	}

	public void AllClear()
	{
		for (int i = 0; i < this.vipcarList.Count; i++)
		{
			// Each car's invokes and coroutines are stopped before it is hidden, so none resumes
			// after deactivation.
			this.vipcarList[i].transform.Find("silengzhui").gameObject.SetActive(false);
			this.vipcarList[i].GetComponent<VipCar>().CancelInvoke();
			this.vipcarList[i].GetComponent<VipCar>().StopAllCoroutines();
			this.vipcarList[i].gameObject.SetActive(false);
		}
		this.IsAlive = false;
		this.vipcarList.Clear();
		base.StopAllCoroutines();
		base.CancelInvoke();
	}

	public void VipCarGo()
	{
		// No VIP cars run when IsOPPO is set.
		if (GameData.Instance.IsOPPO)
		{
			return;
		}
		// The first attempt runs immediately, then one every relifeTime (12) seconds. A tick that
		// finds a car alive does nothing.
		base.InvokeRepeating("CreateVipCar", 0f, this.relifeTime);
	}

	private void CreateVipCar()
	{
		if (this.IsAlive)
		{
			return;
		}
		// The show count and time are recorded only for spawns that actually happen.
		GameData.Instance.CurVipcarShowNum++;
		GameData.Instance.WriteCurrentShowTime();
		Transform vipCar = this.Spawnpool.Spawn("VipCar");
		vipCar.parent = base.transform;
		// Grades above 9 share layout 9.
		int grade = ParkingData.parkingData.currentGrade;
		if (grade > 9)
		{
			grade = 9;
		}
		Vector3 position = base.transform.Find(string.Concat(new object[]
		{
			"intoParkingPos_vip/",
			grade,
			"/pos",
			1
		})).position;
		Transform target = this.Spawnpool.Spawn("Target");
		vipCar.GetComponent<VipCar>().NextPoint = target;
		vipCar.position = position;
		vipCar.rotation = base.transform.Find(string.Concat(new object[]
		{
			"intoParkingPos_vip/",
			grade,
			"/pos",
			1
		})).rotation;
		Vector3 firstTarget = VipCarManager.Instance.transform.Find(string.Concat(new object[]
		{
			"intoParkingPos_vip/",
			grade,
			"/pos",
			1
		})).position;
		// The car starts on pos1 and is sent to pos1, so RunRoad's first leg ends at once and the
		// next leg heads to pos2.
		vipCar.GetComponent<VipCar>().MoveToNextPointNew(firstTarget);
		this.IsAlive = true;
		this.VipcarList.Add(vipCar.gameObject);
	}

	/// <summary>
	/// Only the first listed car is updated: the live one, as VipCar.Reset takes a car that has
	/// left off VipcarList.
	/// </summary>
	public void updateParking()
	{
		if (this.VipcarList.Count == 0)
		{
			return;
		}
		this.VipcarList[0].GetComponent<VipCar>().UpdateParkingdEvent();
	}

	private static VipCarManager instance;

	public GameObject TurnACorner;

	public GameObject MoveOutOnTheGroundPos;

	private SpawnPool spawnpool;

	private bool isAlive;

	private float relifeTime = 12f;

	private int randomTag;

	private List<GameObject> vipcarList = new List<GameObject>();
}
