/*
 * Drives one pooled bus through arriving, unloading and leaving. Awake instantiates a random model
 * from bus_model under the bus and hides it until Start. BusManager calls BusPos, which places the
 * bus and starts MoveToStop. On arrival a sound plays, and two seconds later BusManager's
 * CreaterCustomer begins. Seven seconds after that, MoveToLeave drives the bus 80 units along -x.
 * Reset then stops everything, removes the bus from BusManager.BusList and deactivates it.
 */
using System;
using System.Collections;
using UnityEngine;

public class Bus : MonoBehaviour
{
	public GameObject[] Bus_model
	{
		get
		{
			return this.bus_model;
		}
		set
		{
			this.bus_model = value;
		}
	}

	public GameObject Bus_type
	{
		get
		{
			return this.bus_type;
		}
		set
		{
			this.bus_type = value;
		}
	}

	public Vector3 StopPos
	{
		get
		{
			return this.stopPos;
		}
		set
		{
			this.stopPos = value;
		}
	}

	private void Awake()
	{
		int modelCount = this.bus_model.Length;
		// Random.Range with int bounds excludes the maximum, so any model can be picked; an empty
		// array makes the index fail.
		this.bus_type = UnityEngine.Object.Instantiate(this.bus_model[UnityEngine.Random.Range(0, modelCount)]);
		this.bus_type.transform.parent = base.transform;
		this.bus_type.gameObject.SetActive(false);
	}

	private void Start()
	{
		this.bus_type.gameObject.SetActive(true);
	}

	public void BusPos(Transform pos, Vector3 _stopPos)
	{
		base.transform.position = pos.position;
		base.transform.rotation = pos.rotation;
		// The bus stops 2 units past the given stop point along +x.
		this.StopPos = _stopPos + new Vector3(2f, 0f, 0f);
		base.StartCoroutine(this.MoveToStop());
	}

	private IEnumerator MoveToStop()
	{
		// Exact equality ends the loop because MoveTowards lands on the target once it is within
		// one step; at busSpeed 10 and deltaTime 0.02 each step is 0.2 units.
		while (base.transform.position != this.StopPos)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.StopPos, Time.deltaTime * this.busSpeed);
			yield return 0;
		}
		Sound.Instance.PlayAudioByName("5");
		yield return new WaitForSeconds(2f);
		// The customer coroutine runs on this bus, so Reset's StopAllCoroutines also halts any
		// spawning still under way.
		base.StartCoroutine(BusManager.Instance.CreaterCustomer());
		base.Invoke("StartToMoveLeave", 7f);
		yield break;
	}

	public void StartToMoveLeave()
	{
		base.StartCoroutine(this.MoveToLeave());
	}

	private IEnumerator MoveToLeave()
	{
		this.StopPos = base.transform.position;
		this.stopPos.x -= 80f;
		while (base.transform.position != this.StopPos)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, this.StopPos, Time.deltaTime * this.busSpeed);
			yield return 0;
		}
		yield return 0;
		this.Reset();
		yield break;
	}

	public void Reset()
	{
		base.StopAllCoroutines();
		base.CancelInvoke();
		BusManager.Instance.BusList.Remove(base.gameObject);
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
	}

	public GameObject[] bus_model;

	private GameObject bus_type;

	private Vector3 stopPos;

	private float busSpeed = 10f;
}
