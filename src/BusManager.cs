/*
 * Spawns buses from a pool, along with the customers each bus brings, and keeps lists of both so
 * they can be cleared together. CreaterBus spawns a bus, parents it here and sends it from
 * StartPos to EndPos. The bus later starts CreaterCustomer, which spawns customerNum customers one
 * every 0.1 seconds near a drop point chosen by parking grade. AllClear resets every listed bus
 * and customer and stops this component's coroutines and invokes. Awake takes the pool from
 * FamilyManager.instance, so that must already be set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class BusManager : MonoBehaviour
{
	public static BusManager Instance
	{
		get
		{
			return BusManager.instance;
		}
		set
		{
			BusManager.instance = value;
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

	public GameObject EndPos
	{
		get
		{
			return this.endPos;
		}
		set
		{
			this.endPos = value;
		}
	}

	public List<Customer> CustomerList
	{
		get
		{
			return this.customerList;
		}
		set
		{
			this.customerList = value;
		}
	}

	public List<GameObject> BusList
	{
		get
		{
			return this.busList;
		}
		set
		{
			this.busList = value;
		}
	}

	private void Awake()
	{
		BusManager.Instance = this;
		this.spawnPool = FamilyManager.instance.SpawnPool;
	}

	public void CreaterBus()
	{
		Transform bus = this.spawnPool.Spawn("Bus");
		bus.parent = base.transform;
		bus.GetComponent<Bus>().BusPos(this.StartPos.transform, this.EndPos.transform.position);
		this.BusList.Add(bus.gameObject);
	}

	/// <summary>
	/// Picks a new customer count from 30 to 59, since the int upper bound is excluded, and stores
	/// it for the next CreaterCustomer.
	/// </summary>
	public int GetNum()
	{
		this.customerNum = UnityEngine.Random.Range(30, 60);
		return this.customerNum;
	}

	public void SetNum(int _num)
	{
		this.customerNum = _num;
	}

	public void AllClear()
	{
		for (int i = this.BusList.Count - 1; i >= 0; i--)
		{
			this.BusList[i].gameObject.SetActive(false);
			// Bus.Reset also removes the bus from BusList, so the loop walks it from the end.
			this.BusList[i].GetComponent<Bus>().Reset();
		}
		this.BusList.Clear();
		base.StopAllCoroutines();
		base.CancelInvoke();
		foreach (Customer customer in this.CustomerList)
		{
			customer.GetComponent<Customer>().StopAllCoroutines();
			customer.GetComponent<Customer>().CancelInvoke();
			customer.GetComponent<Customer>().Reset();
		}
	}

	public IEnumerator CreaterCustomer()
	{
		// Grades above 9 use the grade-9 drop point under FromBusStopToMarket.
		int curGrade = ParkingData.parkingData.currentGrade;
		if (curGrade >= 9)
		{
			curGrade = 9;
		}
		// Clearing here means AllClear only reaches customers from the most recent call.
		this.CustomerList.Clear();
		this.Customers = new GameObject[this.customerNum];
		for (int i = 0; i < this.customerNum; i++)
		{
			Transform customer = this.spawnPool.Spawn("Customer");
			this.Customers[i] = customer.gameObject;
			Vector3 position = base.transform.Find("FromBusStopToMarket/" + curGrade + "/1").position;
			bool wideZ = UnityEngine.Random.Range(0, 2) == 1;
			bool wideX = UnityEngine.Random.Range(0, 2) == 1;
			// x gains 0 to 2.97 units when wideX is set, otherwise 0 to 1.98; z gains 0 to 1.98
			// either way. Example: a roll of 50 with wideX adds 1.5 to x.
			if (wideX)
			{
				position.x += UnityEngine.Random.Range(0, 100) / 100f * 3f;
			}
			else
			{
				position.x += UnityEngine.Random.Range(0, 100) / 100f * 2f;
			}
			if (wideZ)
			{
				position.z += UnityEngine.Random.Range(0, 100) / 100f * 2f;
			}
			else
			{
				position.z += UnityEngine.Random.Range(0, 100) / 100f * 2f;
			}
			Transform target = this.spawnPool.Spawn("Target");
			this.Customers[i].GetComponent<Customer>().NextPoint = target;
			this.Customers[i].GetComponent<Customer>().InitShopOrder();
			this.Customers[i].GetComponent<Customer>().transform.position = position;
			this.Customers[i].GetComponent<Customer>().Show2();
			this.CustomerList.Add(this.Customers[i].GetComponent<Customer>());
			// Spawns are 0.1 seconds apart, so 50 customers take about 5 seconds.
			yield return new WaitForSeconds(0.1f);
		}
		yield break;
	}

	private int customerNum = 50;

	private List<GameObject> busList = new List<GameObject>();

	private List<Customer> customerList = new List<Customer>();

	public static BusManager instance;

	private SpawnPool spawnPool;

	public GameObject startPos;

	public GameObject endPos;

	private GameObject[] Customers;
}
