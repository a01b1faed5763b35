/*
 * Moves a top-down camera from touch input and opens the UI picked by UICalledManager.OpenUIID on
 * short taps. Awake registers the component as the shared instance and sets the follow offset.
 * Update times a single touch and, when it ends quickly, dispatches the pending id through OpenUI.
 * LateUpdate pans the camera while the user drags. IsShowFamily turns both input paths off, and
 * IsCanControol chooses between manual dragging and smoothly following playerTransform; dragging
 * and following are both clamped by DetectingBoundary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidTouch : MonoBehaviour
{
	/// <summary>
	/// Static singleton assigned in Awake; if several instances exist, the last one to wake wins.
	/// </summary>
	public static AndroidTouch instance;

	public static AndroidTouch Instance
	{
		get
		{
			return AndroidTouch.instance;
		}
		set
		{
			AndroidTouch.instance = value;
		}
	}

	/// <summary>
	/// When true, LateUpdate lets a one-finger drag pan the camera; when false, Update makes it
	/// follow playerTransform instead. OpenUI clears it.
	/// </summary>
	public bool IsCanControol
	{
		get
		{
			return this.isCanControol;
		}
		set
		{
			this.isCanControol = value;
		}
	}

	/// <summary>
	/// When false, Update and LateUpdate return at once, so taps, dragging and following all stop;
	/// OpenUI case 25 clears it.
	/// </summary>
	public bool IsShowFamily
	{
		get
		{
			return this.isShowFamily;
		}
		set
		{
			this.isShowFamily = value;
		}
	}

	/// <summary>
	/// Returns true when the new pair of points is farther apart than the old pair, as when two
	/// fingers spread; equal distances give false. Example: old points 3 apart and new points 5
	/// apart give true.
	/// </summary>
	private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
	{
		float oldDistance = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float newDistance = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
		return oldDistance < newDistance;
	}

	private void Awake()
	{
		AndroidTouch.Instance = this;
		this.aspectRatio = 0f;
		this.orthographicSize = Camera.main.orthographicSize;
		this.camerasizeheight = this.orthographicSize * 2f;
		this.camerasizewidth = this.camerasizeheight * this.aspectRatio;
		this.screenSize.x = 640f;
		this.screenSize.y = Mathf.Sqrt(645248f);
		// SetOfSet shrinks screenYfix once here, from 66 to about 46.68, which becomes the
		// diagonal offset CameraFollow uses.
		this.SetOfSet();
		// Steering in MouseMove starts from the camera's forward direction as its velocity.
		this.velocityV = base.transform.forward;
	}

	private void Start()
	{
		Input.multiTouchEnabled = true;
	}

	public void SetTransform(Transform transform)
	{
		this.playerTransform = transform;
	}

	/// <summary>
	/// Divides screenYfix by 1.414 in place, so every call shrinks it further: 66 becomes about
	/// 46.68, and a second call gives about 33.01.
	/// </summary>
	public void SetOfSet()
	{
		this.screenYfix = (float)(this.screenYfix / 1.414);
	}

	/// <summary>
	/// Eases the camera toward a point 50 units above the player, shifted by screenYfix along +x
	/// and -z. With deltaTime 0.02 the lerp factor is 0.1, so each frame covers a tenth of the
	/// remaining gap. Without a player transform nothing moves.
	/// </summary>
	private void CameraFollow()
	{
		if (this.playerTransform == null)
		{
			return;
		}
		base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, 50f, 0f) + this.playerTransform.position + new Vector3(this.screenYfix, 0f, -this.screenYfix), Time.deltaTime * 5f);
		this.DetectingBoundary();
	}

	/// <summary>
	/// Glides the camera by the shared static mx and my, which decay toward zero by deltaTime each
	/// call. isMove 1 and 3 count down, 2 and 4 count up, and any result at or past zero is set to
	/// zero. Example: mx 0.5 with isMove 1 and deltaTime 0.02 becomes 0.48 and moves the camera
	/// 0.48 along both x and z. my moves along (1,0,-1) instead.
	/// </summary>
	private void Move()
	{
		if (AndroidTouch.mx != 0f)
		{
			if (this.isMove == 1)
			{
				AndroidTouch.mx -= Time.deltaTime;
				if (AndroidTouch.mx <= 0f)
				{
					AndroidTouch.mx = 0f;
				}
			}
			if (this.isMove == 2)
			{
				AndroidTouch.mx += Time.deltaTime;
				if (AndroidTouch.mx >= 0f)
				{
					AndroidTouch.mx = 0f;
				}
			}
			base.transform.Translate(new Vector3(AndroidTouch.mx, 0f, AndroidTouch.mx), Space.World);
		}
		if (AndroidTouch.my != 0f)
		{
			if (this.isMove == 3)
			{
				AndroidTouch.my -= Time.deltaTime;
				if (AndroidTouch.my <= 0f)
				{
					AndroidTouch.my = 0f;
				}
			}
			if (this.isMove == 4)
			{
				AndroidTouch.my += Time.deltaTime;
				if (AndroidTouch.my >= 0f)
				{
					AndroidTouch.my = 0f;
				}
			}
			base.transform.Translate(new Vector3(AndroidTouch.my, 0f, -AndroidTouch.my), Space.World);
		}
	}

	public void Update()
	{
		if (!this.IsShowFamily)
		{
			return;
		}
		// holdTime grows while the single touch moves or rests. A touch that ends within 0.2 s
		// opens the pending UI and marks OpenUIID as 99, so the next tap resets it to -1 instead
		// of reopening. A longer touch, or one with no pending id (-1 or 99), also resets it to
		// -1.
		if (Input.touchCount == 1)
		{
			if (Input.touches[0].phase == TouchPhase.Moved)
			{
				this.holdTime += Time.deltaTime;
			}
			if (Input.touches[0].phase == TouchPhase.Stationary)
			{
				this.holdTime += Time.deltaTime;
			}
			if (Input.touches[0].phase == TouchPhase.Ended)
			{
				if (this.holdTime < 0.2f && UICalledManager.Instance.OpenUIID != -1 && UICalledManager.Instance.OpenUIID != 99)
				{
					this.OpenUI();
					UICalledManager.Instance.OpenUIID = 99;
				}
				else
				{
					UICalledManager.Instance.OpenUIID = -1;
				}
				this.holdTime = 0f;
			}
		}
		// Runs every frame while control is disabled, even with no touch, keeping the camera on
		// the player.
		if (!this.IsCanControol)
		{
			this.CameraFollow();
			return;
		}
	}

	public void OpenUI()
	{
		// Only tutorial statuses 40, 49, 34 and 44 let a tap open UI; any other status ignores it.
		if (Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 44)
		{
			return;
		}
		// Control is dropped before the switch, even for ids with no case, so Update switches to
		// following the player.
		AndroidTouch.Instance.IsCanControol = false;
		switch (UICalledManager.Instance.OpenUIID)
		{
		case 0:
			UICalledManager.Instance.CallParking();
			return;
		case 1:
			UICalledManager.Instance.CallOffice();
			return;
		case 2:
			UICalledManager.Instance.CallCashier();
			return;
		// Ids 3 to 12 map to areas 0 to 9 by subtracting 3; for example, id 7 opens area 4. Id 13
		// below opens area 10.
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
		case 8:
		case 9:
		case 10:
		case 11:
		case 12:
			UICalledManager.Instance.CallArea(UICalledManager.Instance.OpenUIID - 3);
			return;
		case 13:
			UICalledManager.Instance.CallArea(10);
			return;
		case 14:
			UICalledManager.Instance.CallEpicUpdate();
			return;
		case 15:
			UICalledManager.Instance.CallSettings();
			return;
		case 16:
			UICalledManager.Instance.CallTask();
			return;
		case 17:
			UICalledManager.Instance.CallStastistics();
			return;
		case 18:
			UICalledManager.Instance.CallNewCity();
			return;
		case 19:
			UICalledManager.Instance.CallAdvertising();
			return;
		case 20:
			UICalledManager.Instance.CallManager();
			return;
		// Ids 21 to 23 count the event, record the show time and hide the matching main-menu
		// button around opening the window; 22 and 23 also pass their timer name to
		// GameData.InitCurTime.
		case 21:
			GameData.Instance.CurExtraCustomers++;
			GameData.Instance.WriteCurrentShowTime();
			UI_MainMenu.Instance.BusEvent.gameObject.SetActive(false);
			UICalledManager.Instance.CallExtra_customer();
			return;
		case 22:
			GameData.Instance.CurExpressCheckoutNum++;
			GameData.Instance.WriteCurrentShowTime();
			UICalledManager.Instance.CallQuick_checkOut();
			UI_MainMenu.Instance.ExpressCheckoutEvent.gameObject.SetActive(false);
			GameData.InitCurTime("expressCheckoutTimeText");
			return;
		case 23:
			GameData.Instance.CurExpressLaneNum++;
			GameData.Instance.WriteCurrentShowTime();
			UI_MainMenu.Instance.FastTrackCashierEvent.gameObject.SetActive(false);
			UICalledManager.Instance.CallFast_customer();
			GameData.InitCurTime("fastTrackCashierTimeText");
			return;
		case 24:
			UI_MainMenu.Instance.AdvertisementEvent.gameObject.SetActive(false);
			UICalledManager.Instance.CallAdvertisement();
			return;
		case 25:
			// Turning IsShowFamily off stops both input handlers until something sets it back.
			AndroidTouch.Instance.IsShowFamily = false;
			UICalledManager.instance.CallFamilySystem();
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Steer pulls velocityV a fifth of the way (mass 5) toward a vector of length speed *
	/// deltaTime pointing from m_screenPos to n_screenPos. The camera then moves by minus that
	/// velocity, opposite to that direction. Example: speed 20 and deltaTime 0.02 give a desired
	/// length of 0.4.
	/// </summary>
	public void MouseMove()
	{
		this.cusrSpeed = this.speed * Time.deltaTime;
		this.velocityV += this.Steer();
		base.transform.position -= this.velocityV;
	}

	private Vector3 Steer()
	{
		// When the two screen positions coincide, Normalize leaves a zero vector, so velocityV
		// only decays by a fifth each call.
		Vector3 desired = this.n_screenPos - this.m_screenPos;
		desired.Normalize();
		desired *= this.cusrSpeed;
		return (desired - this.velocityV) / this.mass;
	}

	/// <summary>
	/// Coroutine that waits one frame and ends without doing anything else.
	/// </summary>
	public IEnumerator TouchMove()
	{
		yield return 0;
	}

	private void LateUpdate()
	{
		if (!this.IsShowFamily)
		{
			return;
		}
		if (!this.IsCanControol)
		{
			return;
		}
		if (Input.touchCount <= 0)
		{
			return;
		}
		// Only a single touch pans; Began and Stationary record m_screenPos, and Moved translates
		// the camera against the finger along world diagonals.
		if (Input.touchCount == 1)
		{
			if (Input.touches[0].phase == TouchPhase.Stationary)
			{
				this.m_screenPos = Input.touches[0].position;
			}
			if (Input.touches[0].phase == TouchPhase.Began)
			{
				this.m_screenPos = Input.touches[0].position;
			}
			if (Input.touches[0].phase == TouchPhase.Moved)
			{
				// Horizontal finger motion moves along (-1,0,-1) and vertical along (1,0,-1), each
				// scaled by deltaTime / 1.41. Example: deltaPosition.x 10 at deltaTime 0.02 moves
				// about -0.142 on both x and z.
				if (Input.touches[0].deltaPosition.x != 0f)
				{
					base.transform.Translate(new Vector3(-Input.touches[0].deltaPosition.x * Time.deltaTime / 1.41f, 0f, -Input.touches[0].deltaPosition.x * Time.deltaTime / 1.41f), Space.World);
				}
				if (Input.touches[0].deltaPosition.y != 0f)
				{
					base.transform.Translate(new Vector3(Input.touches[0].deltaPosition.y * Time.deltaTime / 1.41f, 0f, -Input.touches[0].deltaPosition.y * Time.deltaTime / 1.41f), Space.World);
				}
				this.DetectingBoundary();
			}
		}
	}

	/// <summary>
	/// Clamps camera x to [offsetx.x, offsetx.y] and z to [offsetz.x, offsetz.y], and stops all
	/// coroutines on this component whenever a limit is hit. Example: outside status 49, x 90
	/// becomes 86.4 and z -100 becomes -96.
	/// </summary>
	public void DetectingBoundary()
	{
		// Outside tutorial status 49, the right x limit shrinks from 101.92 to 86.4.
		if (Teach.Instance.CurTeachStatus != 49)
		{
			this.offsetx.y = 86.4f;
		}
		else
		{
			this.offsetx.y = 101.92f;
		}
		Vector3 position = base.transform.position;
		if (position.x <= this.offsetx.x)
		{
			position.x = this.offsetx.x;
			base.StopAllCoroutines();
		}
		if (position.x >= this.offsetx.y)
		{
			position.x = this.offsetx.y;
			base.StopAllCoroutines();
		}
		if (position.z <= this.offsetz.x)
		{
			position.z = this.offsetz.x;
			base.StopAllCoroutines();
		}
		if (position.z >= this.offsetz.y)
		{
			position.z = this.offsetz.y;
			base.StopAllCoroutines();
		}
		base.transform.position = position;
	}

	private float angle = 45f;

	/// <summary>
	/// Divisor in Steer; higher values turn velocityV more slowly toward the desired direction.
	/// </summary>
	private float mass = 5f;

	/// <summary>
	/// Camera x limits as (min, max); DetectingBoundary rewrites the max on every call.
	/// </summary>
	private Vector2 offsetx = new Vector2(27f, 101.92f);

	/// <summary>
	/// Camera z limits as (min, max).
	/// </summary>
	private Vector2 offsetz = new Vector2(-96f, 40f);

	/// <summary>
	/// Steering speed per second, scaled by deltaTime in MouseMove.
	/// </summary>
	private float speed = 20f;

	public static int GAME_WIDTH = 640;

	public static int GAME_HEIGHT = 1136;

	private float aspectRatio;

	private Vector2 screenSize;

	public float smoothTime = 0.7f;

	private Vector3 velocity = Vector3.zero;

	/// <summary>
	/// Seconds the current single touch has spent moving or stationary; reset when it ends.
	/// </summary>
	public float holdTime;

	public float computingTime;

	private Vector2 target;

	private float cusrSpeed;

	public Transform playerTransform;

	private Vector3 offset;

	private Vector3 fixpos;

	private Vector3 endoffset;

	private bool isCanControol;

	private float orthographicSize;

	private float camerasizeheight;

	/// <summary>
	/// Static, so the glide amounts used by Move are shared by every instance.
	/// </summary>
	public static float mx;

	public static float my;

	private float camerasizewidth;

	private int isforward;

	private Vector2 oposition1;

	private Vector2 oposition2;

	/// <summary>
	/// Selects the decay direction in Move: 1 and 2 act on mx, 3 and 4 on my.
	/// </summary>
	private int isMove;

	private bool isSlowMovement;

	/// <summary>
	/// Diagonal follow offset: 66 here, about 46.68 after the SetOfSet call in Awake.
	/// </summary>
	private float screenYfix = 66f;

	/// <summary>
	/// Finger position recorded at Began or Stationary; Steer's direction starts from it.
	/// </summary>
	private Vector3 m_screenPos;

	private Vector3 n_screenPos;

	private Vector3 n_screenPos_bak;

	private Vector3 velocityV;

	private Vector3 posSave;

	private Vector3 weiyi;

	private bool isShowFamily = true;

	private float holdTime_editor;
}
