/*
 * Drives one VIP car through its visit. The car follows numbered waypoints, reverses into a
 * parking spot and waits for a tap. It then pulls out, drives off and deactivates itself for
 * reuse. Motion is split between coroutines started by name and a per-frame Update that switches
 * phases on runIndex, endMove and isStop. A tap hands CancleCall and OKCall iterators to
 * UICalledManager; each clears VipCarManager.IsAlive, and OKCall also pays out through GetMoney.
 * Waypoints come from child paths of VipCarManager keyed by the parking grade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pathfinding;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

public class VipCar : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public Transform NextPoint
	{
		get
		{
			return this.nextPoint;
		}
		set
		{
			this.nextPoint = value;
		}
	}

	public Transform ScattersItem
	{
		get
		{
			return this.scattersMoney;
		}
		set
		{
			this.scattersMoney = value;
		}
	}

	public int Speed
	{
		get
		{
			return this.speed;
		}
		set
		{
			this.speed = value;
		}
	}

	private void Awake()
	{
		int modelCount = this.car_model.Length;
		// Random.Range with ints excludes the upper bound, so any model from 0 to Length-1 can be
		// picked. An empty car_model array makes the index throw.
		this.car_model_type = UnityEngine.Object.Instantiate<GameObject>(this.car_model[UnityEngine.Random.Range(0, modelCount)]);
		this.car_model_type.transform.parent = base.transform;
		// The model is placed in world space here, and Update copies the car's position onto it
		// every frame.
		this.car_model_type.transform.position = Vector3.zero;
		this.anim = this.car_model_type.GetComponent<Animation>();
		this.pathfind = base.GetComponent<PathfindSimple>();
		this.richAI = base.GetComponent<RichAI>();
		this.eff.SetActive(false);
		this.silengzhu.SetActive(false);
	}

	public void OnEnable()
	{
		// Resets the phase state each time a pooled car is re-enabled, so it starts a fresh visit.
		this.timeADD = 0f;
		this.runIndex = 0;
		this.isStop = false;
		base.gameObject.SetActive(true);
	}

	private void OnMouseDown()
	{
	}

	public void GetMoney()
	{
		// A RandomTag of 7 shows the diamond effect, and any other value shows the money effect.
		if (VipCarManager.Instance.RandomTag == 7)
		{
			this.ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
		}
		else
		{
			this.ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
		}
		this.ScattersItem.parent = MarketManager.Instance.EffectManager;
		this.ScattersItem.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0f));
		this.ScattersItem.eulerAngles = new Vector3(135f, -45f, 0f);
		// Plays the particle child and sets the text child to GameData's current profit text.
		// StopEff hides the item two seconds after OKCall.
		this.ScattersItem.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
		string profitText = GameData.Instance.ProfitText;
		this.ScattersItem.transform.Find("Money").GetComponent<TextMeshPro>().text = profitText;
	}

	private IEnumerator MoveToStop()
	{
		// Grades above 9 share layout 9, e.g. grade 12 with runIndex 4 looks up
		// intoParkingPos_vip/9/pos5.
		int currentGrade = ParkingData.parkingData.currentGrade;
		if (currentGrade > 9)
		{
			currentGrade = 9;
		}
		Vector3 position = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + currentGrade + "/pos" + (this.runIndex + 1)).position;
		Quaternion rotation = VipCarManager.Instance.transform.Find("intoParkingPos_vip/" + currentGrade + "/pos" + (this.runIndex + 1)).rotation;
		while (base.transform.position != position)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, position, Time.deltaTime * 10f);
			base.transform.rotation = Quaternion.Lerp(base.transform.rotation, rotation, Time.deltaTime * 10f);
			yield return 0;
		}
		position = VipCarManager.Instance.transform.Find(string.Concat(new object[]
		{
			"intoParkingPos_vip/",
			currentGrade,
			"/pos",
			6
		})).position;
		rotation = VipCarManager.Instance.transform.Find(string.Concat(new object[]
		{
			"intoParkingPos_vip/",
			currentGrade,
			"/pos",
			6
		})).rotation;
		// The collider stays off for the manoeuvre and comes back on only after the car is parked.
		base.transform.GetComponent<BoxCollider>().enabled = false;
		this.timeADD += Time.deltaTime;
		// Reverses for about one second at 4 units/s. Before 0.5 s the heading eases toward -150°,
		// after it toward -90°, and then the heading is snapped to -90°.
		while (this.timeADD <= 1f)
		{
			if (this.timeADD < 0.5f)
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(0f, -150f, 0f), Time.deltaTime * 5f);
				base.transform.Translate(Vector3.back * Time.deltaTime * 4f, Space.Self);
			}
			else
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(0f, -90f, 0f), Time.deltaTime * 5f);
				base.transform.Translate(Vector3.back * Time.deltaTime * 4f, Space.Self);
			}
			this.timeADD += Time.deltaTime;
			yield return 0;
		}
		base.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		this.silengzhu.SetActive(true);
		this.eff.SetActive(true);
		yield return 0;
		base.transform.GetComponent<BoxCollider>().enabled = true;
		this.isStop = true;
		this.runIndex = 5;
		this.timeADD = 0f;
		yield break;
	}

	public void UpdateParkingdEvent()
	{
		// A car already leaving (runIndex 6 or more) is reset at once. Any other car is snapped to
		// VipStop and given the same parked state that MoveToStop ends with, skipping its motion.
		if (this.runIndex >= 6)
		{
			this.Reset();
			return;
		}
		base.StopAllCoroutines();
		base.transform.position = VipCarManager.Instance.transform.Find("VipStop").position;
		this.SetMove(false, Vector3.zero);
		base.transform.rotation = Quaternion.Euler(0f, -90f, 0f);
		base.transform.GetComponent<BoxCollider>().enabled = true;
		this.isStop = true;
		this.runIndex = 5;
		this.timeADD = 0f;
	}

	/// <summary>
	/// Vector3.zero means no destination, so a target exactly at the world origin is never set.
	/// Disabling also clears the pathfinding target.
	/// </summary>
	public void SetMove(bool _enable, Vector3 nextP)
	{
		if (!_enable)
		{
			this.pathfind.Target = null;
		}
		if (nextP != Vector3.zero)
		{
			this.pathfind.Ai.destination = nextP;
		}
		this.pathfind.enabled = _enable;
		this.richAI.enabled = _enable;
	}

	private IEnumerator Ready()
	{
		// Mirrors the parking manoeuvre: for about one second the car moves forward at 4 units/s
		// while the heading eases toward -150°, then -90°.
		this.timeADD += Time.deltaTime;
		while (this.timeADD <= 1f)
		{
			if (this.timeADD < 0.5f)
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(0f, -150f, 0f), Time.deltaTime * 5f);
				base.transform.Translate(Vector3.forward * Time.deltaTime * 4f, Space.Self);
			}
			else
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(0f, -90f, 0f), Time.deltaTime * 5f);
				base.transform.Translate(Vector3.forward * Time.deltaTime * 4f, Space.Self);
			}
			this.timeADD += Time.deltaTime;
			yield return 0;
		}
		yield return 0;
		this.runIndex = 6;
		int grade = ParkingData.parkingData.currentGrade;
		// The exit layout caps at grade 8, so the grade == 9 check below can never be true.
		if (grade > 8)
		{
			grade = 8;
		}
		Transform corner = VipCarManager.Instance.TurnACorner.transform.Find(string.Concat(grade));
		// The lookup name comes from childCount, e.g. a corner with 3 children is looked up as
		// pos3.
		int cornerPosIndex = corner.childCount;
		if (grade == 9)
		{
			cornerPosIndex--;
		}
		Vector3 cornerPos = corner.Find("pos" + cornerPosIndex).position;
		Vector3 groundPos;
		if (ParkingData.parkingData.currentGrade < 4)
		{
			groundPos = VipCarManager.Instance.MoveOutOnTheGroundPos.transform.Find(grade + "/2/pos1").position;
		}
		else
		{
			groundPos = VipCarManager.Instance.MoveOutOnTheGroundPos.transform.Find(grade + "/pos1").position;
		}
		// The ground point takes the corner's x, so the first leg from the corner keeps the same
		// x.
		groundPos.x = cornerPos.x;
		this.runOutPosGo[0] = cornerPos;
		this.runOutPosGo[1] = groundPos;
		for (int i = 2; i < 4; i++)
		{
			if (ParkingData.parkingData.currentGrade < 4)
			{
				this.runOutPosGo[i] = VipCarManager.Instance.MoveOutOnTheGroundPos.transform.Find(grade + "/2/pos" + i).position;
			}
			else
			{
				this.runOutPosGo[i] = VipCarManager.Instance.MoveOutOnTheGroundPos.transform.Find(grade + "/pos" + i).position;
			}
		}
		int len = 4;
		while (len > 0)
		{
			Vector3 targetPos = this.runOutPosGo[4 - len];
			while (base.transform.position != targetPos)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, targetPos, Time.deltaTime * 10f);
				GameData.Instance.Init_LookAtRotate(base.transform, targetPos);
				GameData.Instance.Rotate_Func(base.transform);
				yield return 0;
			}
			len--;
			yield return 0;
		}
		yield return 0;
		base.StopCoroutine("RunOut");
		base.StartCoroutine("RunOut");
		yield break;
	}

	public void MoveToNextPoint(Vector3 target)
	{
		// Moves the pooled NextPoint transform onto the target and points pathfinding at it.
		// NextPoint must already be assigned, as the manager does on spawn.
		this.NextPoint.position = target;
		this.pathfind.Target = this.NextPoint;
		this.pathfind.StartMove();
	}

	public void MoveToNextPointNew(Vector3 target)
	{
		this.Target = target;
		// Unity's string overload of StopCoroutine stops only coroutines started by name, which is
		// why RunRoad is started by name here.
		base.StopCoroutine("RunRoad");
		base.StartCoroutine("RunRoad");
	}

	public IEnumerator RunRoad()
	{
		this.endMove = false;
		int i = 0;
		// Runs five legs. The first goes to the current Target (pos1 when spawned), and each later
		// one goes to the next of pos2 to pos5. After the fifth leg Target becomes pos6, but the
		// car is not driven there.
		while (i < 5)
		{
			while (base.transform.position != this.Target)
			{
				base.transform.position = Vector3.MoveTowards(base.transform.position, this.Target, Time.deltaTime * this.Speed);
				GameData.Instance.Init_LookAtRotate(base.transform, this.Target);
				GameData.Instance.Rotate_Func(base.transform);
				yield return 0;
			}
			int grade = ParkingData.parkingData.currentGrade;
			if (grade > 9)
			{
				grade = 9;
			}
			this.Target = VipCarManager.Instance.transform.Find(string.Concat(new object[]
			{
				"intoParkingPos_vip/",
				grade,
				"/pos",
				i + 2
			})).position;
			yield return 0;
			i++;
		}
		this.endMove = true;
		// runIndex 3 with endMove set is what makes Update start MoveToStop.
		this.runIndex = 3;
		yield break;
	}

	/// <summary>
	/// Leaves VipcarList and deactivates first, then re-enables pathfinding toward pos1 for the
	/// next time the pooled car is used.
	/// </summary>
	public void Reset()
	{
		VipCarManager.Instance.VipcarList.Remove(base.gameObject);
		base.gameObject.SetActive(false);
		int grade = ParkingData.parkingData.currentGrade;
		if (grade > 9)
		{
			grade = 9;
		}
		// pos1 is handed to SetMove only as the pathfinding destination, and grades above 9 use
		// layout 9 as on spawn.
		Vector3 position = VipCarManager.Instance.transform.Find(string.Concat(new object[]
		{
			"intoParkingPos_vip/",
			grade,
			"/pos",
			1
		})).position;
		this.SetMove(true, position);
		this.timeADD = 0f;
		this.runIndex = 0;
	}

	private IEnumerator RunOut()
	{
		Vector3 target = base.transform.position;
		// Turns 90° and drives 60 units toward -x at 10 units/s before resetting.
		target.x -= 60f;
		base.transform.Rotate(0f, 90f, 0f);
		while (base.transform.position != target)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, target, Time.deltaTime * 10f);
			yield return 0;
		}
		yield return 0;
		this.Reset();
		yield break;
	}

	private void Update()
	{
		this.car_model_type.transform.position = base.transform.position;
		if (this.endMove)
		{
			if (this.isStop)
			{
				return;
			}
			// One-shot switch: runIndex moves to 4, so the parking coroutine starts only once.
			if (this.runIndex == 3)
			{
				this.timeADD = 0f;
				this.runIndex = 4;
				this.SetMove(false, Vector3.zero);
				base.StopCoroutine("MoveToStop");
				base.StartCoroutine("MoveToStop");
			}
			else if (this.runIndex >= 6 && this.runIndex < 9)
			{
				// While runIndex is 6 to 8, each frame raises it by one and hands
				// runOutPosGo[runIndex - 7] to MoveToNextPoint. For example, 6 becomes 7 and sends
				// runOutPosGo[0]; at 9 this stops.
				this.runIndex++;
				this.MoveToNextPoint(this.runOutPosGo[this.runIndex - 7]);
			}
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		// Tutorial statuses 41 to 48 ignore taps, while 49 and above do not.
		if (Teach.Instance.CurTeachStatus >= 41 && Teach.Instance.CurTeachStatus < 49)
		{
			return;
		}
		if (this.isStop)
		{
			// A tap while another UI is open is ignored and leaves the car waiting for the next one.
			if (UICalledManager.Instance.OpenUIID != -1)
			{
				return;
			}
			this.isStop = false;
			// Building the two iterators runs none of their code, so runIndex and IsAlive change
			// only if the receiver iterates one of them.
			UICalledManager.Instance.CallVIP(this.CancleCall(), this.OKCall());
		}
	}

	private IEnumerator CancleCall()
	{
		// 5 becomes 6, the first leaving value. Clearing IsAlive lets VipCarManager spawn another
		// car while this one drives off.
		this.runIndex++;
		VipCarManager.Instance.IsAlive = false;
		base.StopCoroutine("Ready");
		base.StartCoroutine("Ready");
		this.silengzhu.SetActive(false);
		this.eff.SetActive(false);
		yield return 0;
		yield break;
	}

	private IEnumerator OKCall()
	{
		this.runIndex++;
		VipCarManager.Instance.IsAlive = false;
		// Same as CancleCall, plus a sound and the money effect, which StopEff hides after two
		// seconds.
		Sound.Instance.PlayAudioByName("7");
		this.GetMoney();
		base.StopCoroutine("Ready");
		base.StartCoroutine("Ready");
		this.silengzhu.SetActive(false);
		this.eff.SetActive(false);
		base.Invoke("StopEff", 2f);
		yield return 0;
		yield break;
	}

	public void StopEff()
	{
		this.ScattersItem.transform.gameObject.SetActive(false);
	}

	public GameObject eff;

	public GameObject[] car_model;

	private Transform scattersMoney;

	[HideInInspector]
	public GameObject car_model_type;

	private PathfindSimple pathfind;

	private RichAI richAI;

	/// <summary>
	/// Visit phase: 0 on spawn, 3 when the road is finished, 4 while reversing in, 5 when parked,
	/// and 6 to 9 while leaving.
	/// </summary>
	private int runIndex;

	private bool isStop;

	private float timeADD;

	private Animation anim;

	private Transform nextPoint;

	/// <summary>
	/// Leaving waypoints filled by Ready: the corner point, the ground point aligned to it, then
	/// ground points 2 and 3.
	/// </summary>
	private Vector3[] runOutPosGo = new Vector3[4];

	private Vector3 Target;

	private bool endMove;

	private int speed = 8;

	public GameObject silengzhu;
}
