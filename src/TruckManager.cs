/*
 * Spawns pooled trucks from a shared SpawnPool at a start position and keeps them in TruckList.
 * Each truck is paired with a pooled Target transform stored in its NextPoint. AddTruckRepeat
 * schedules AddTruck on a timer. AllClear cancels that schedule, returns every truck and target to
 * the pool and refills the four free spot ids 0 to 3. Awake needs FamilyManager.instance to be set
 * beforehand so it can obtain the pool.
 */
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class TruckManager : MonoBehaviour
{
	private static TruckManager instance;

	public GameObject[] posArray;

	private SpawnPool spawnPool;

	public GameObject startPos;

	public static TruckManager Instance
	{
		get
		{
			return TruckManager.instance;
		}
		set
		{
			TruckManager.instance = value;
		}
	}

	public GameObject[] PosArray
	{
		get
		{
			return this.posArray;
		}
		set
		{
			this.posArray = value;
		}
	}

	public GameObject StartPos
	{
		get
		{
			return this.startPos;
		}
		set
		{
			this.startPos = value;
		}
	}

	public List<int> LocatioIdle
	{
		get
		{
			return this.locatioIdle;
		}
		set
		{
			this.locatioIdle = value;
		}
	}

	private void Awake()
	{
		TruckManager.Instance = this;
		this.spawnPool = FamilyManager.instance.SpawnPool;
		for (int i = 0; i < 4; i++)
		{
			this.LocatioIdle.Add(i);
		}
	}

	/// <summary>
	/// Returns every spot to the free list and gives all trucks and their targets back to the pool,
	/// stopping their invokes and coroutines first so none resumes after being hidden.
	/// </summary>
	public void AllClear()
	{
		this.LocatioIdle.Clear();
		for (int i = 0; i < 4; i++)
		{
			this.LocatioIdle.Add(i);
		}
		for (int j = 0; j < this.TruckList.Count; j++)
		{
			this.TruckList[j].GetComponent<Truck>().CancelInvoke();
			this.TruckList[j].GetComponent<Truck>().StopAllCoroutines();
			this.TruckList[j].gameObject.SetActive(false);
			this.spawnPool.Despawn(this.TruckList[j].GetComponent<Truck>().NextPoint);
			this.spawnPool.Despawn(this.TruckList[j].transform);
		}
		this.TruckList.Clear();
		base.StopAllCoroutines();
		base.CancelInvoke();
	}

	public void AddTruckRepeat()
	{
		// The first truck comes after 1 s and then one every 40 s. Each extra call adds another
		// repeating schedule, and these run until AllClear cancels them.
		base.InvokeRepeating("AddTruck", 1f, 40f);
	}

	public void AddTruck()
	{
		// Trucks spawn only while at least one spot id is free.
		if (this.LocatioIdle.Count != 0)
		{
			Transform truck = this.spawnPool.Spawn("Truck");
			Transform target = this.spawnPool.Spawn("Target");
			// The truck keeps its target so AllClear can despawn both together.
			truck.GetComponent<Truck>().NextPoint = target;
			truck.gameObject.SetActive(true);
			truck.parent = base.transform;
			truck.position = this.StartPos.transform.position;
			this.TruckList.Add(truck.gameObject);
		}
	}

	private void Update()
	{
	}

	public List<GameObject> TruckList = new List<GameObject>();

	private List<int> locatioIdle = new List<int>();
}
