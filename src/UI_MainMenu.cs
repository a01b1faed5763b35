/*
 * Drives the main menu overlay. It keeps a static instance, switches badge and state icons, runs
 * the ad-duration and family countdowns, and shows timed event buttons. Awake caches the task and
 * new-city child icons, hides every event button and starts a 10-second poll of the new-city
 * state. Start subtracts the offline gap (TimeDifference, multiplied by 60 against second-based
 * timers) from the saved timers and launches both countdown coroutines, which write each tick back
 * through GameData. Click handlers only set UICalledManager.Instance.OpenUIID, and only when the
 * teaching status allows it and no screen is open. Event buttons are scheduled with
 * InvokeRepeating and hidden 60 seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// transform.Find paths such as "BG/BT_Manager" are resolved under this object's transform, so the
/// child names in that hierarchy must stay as written here.
/// </summary>
public class UI_MainMenu : MonoBehaviour {

	/// <summary>
    /// UI_MainMenu的全局实例
    /// </summary>
    static UI_MainMenu instance = null;

	#region 按钮
	//获取主菜单界面的商店详情按钮组件
	public Button GoToStore;

	//获取主菜单界面的商店升级按钮组件
	public Button BuyEpicUpdate;

	//获取主菜单界面的新城市按钮组件
	public Button NewCity;

	//获取主菜单界面的统计按钮组件
	public Button Stastistics;

	//获取主菜单界面的任务按钮组件
	public Button Task;

	//获取主菜单界面的经理按钮组件
	public Button Manager;

	//获取主菜单界面的设置按钮组件
	public Button Settings;

	//获取主菜单界面的看视频按钮组件
	public Button WatchVideo;

	//获取主菜单界面的宠物系统按钮组件
	public Button FamilyButton;
	#endregion

	/// <summary>
	/// Clone made by ShowFlash and moved by FlashMove. AllClear only hides it, and FlashMove
	/// destroys it 0.9 seconds into the move.
	/// </summary>
	private GameObject flash;

	//坐车1事件
	private bool startEvent1 = false;

	//坐车2事件
	private bool startEvent2 = false;

	//坐车3事件
	private bool startEvent3 = false;

	private Text text;

	//公交事件1的按钮
	public Button BusEvent;

	//公交事件目的地的transform
	private Transform busTransform;

	//高速收银台事件2的按钮
	public Button ExpressCheckoutEvent;

	//高速收银台公交事件目的地的transform
	private Transform expressCheckoutTransform;

	//快速收银台事件3的按钮
	public Button FastTrackCashierEvent;

	//快速收银台公交事件目的地的transform
	private Transform fastTrackCashierTransform;

	//广告事件
	public Button AdvertisementEvent;

	//事件1是否点击了
	private int NoCheckNum1=0;

	//事件2是否点击了
	private int NoCheckNum2 = 0;

	//事件3是否点击了
	private int NoCheckNum3 = 0;

	//高速收银台倒计时
	public GameObject expressCheckoutTimeGo;
	//高速收银台倒计时的计时text
	public Text expressCheckoutTimeText;

	//高速收银台事件倒计时
	private float expressCheckoutTimeFloat;

	//全速收银台倒计时
	public GameObject fastTrackCashierTimeGo;
	//全速收银台倒计时的计时text
	public Text fastTrackCashierTimeText;

	//全速收银台事件倒计时
	private float fastTrackCashierTimeFloat;

	//是否是教学结束状态
	private bool teachIsOver;

	//获取经理是否已点击的组件
	public Image managerState;

	//经理完成状态的图片
	public Sprite managerComplete;

	//经理未完成状态的图片
	public Sprite origin;

	//任务完成状态的图片
	public Sprite taskComplete;

	//任务未完成状态的图片
	public Sprite taskImcomplete;


	//广告完成状态图片
	public GameObject dontHaveAd;

	//广告未完成状态图片
	public GameObject haveAd;

	//广告持续时间组件
	private Text durationTime;

	//广告倒计时
	public float time;
	//公交事件的目的地
	public Transform target;
	//高速收银台倒计时的目的地
	public Transform Expresstarget;
	//快速收银台倒计时的目的地
	public Transform FastTrackCashiertarget;

	//广告倒计时的目的地
	public Transform AdvertisementTarget;

	/// <summary>
	/// Seconds left on the family timer. Start and TimeCountDown1 replace the 3600 initializer with
	/// GameData.instance.time.
	/// </summary>
	public float familyTime=3600f;
	/// <summary>
	/// Gem cost of the next upgrade, indexed by current grade minus 1. The five entries cover
	/// grades 1 to 5, and FamilyTag uses int.MaxValue at grade 6 so index 5 is never read.
	/// </summary>
	public int[] Rolecost = { 1, 2, 65, 730, 4097 };
	/// <summary>
	/// Each later table is the role table times a factor: car ×2, green ×3, pool ×4, room ×5 (for
	/// example 65 becomes 130, 195, 260 and 325).
	/// </summary>
	public int[] Carcost = { 2, 4, 130, 1460, 8194 };
	public int[] Greencost = { 3, 6, 195, 2190, 12291 };
	public int[] Poolcost = { 4, 8, 260, 2920, 16388 };
	public int[] Roomcost = { 5, 10, 325, 3650, 20485 };

	/// <summary>
	/// Once-only latch for the expired-ad branch in FixedUpdate; nothing in this class sets it back
	/// to 0.
	/// </summary>
	public int count=0;

	// 宝石数量
	public Text Gemstone;

	/// <summary>
	/// A nonzero value asks FixedUpdate to clear TimeDifference and restart TimeCountDown1;
	/// FixedUpdate resets it to 0 after handling.
	/// </summary>
	public int clickCount;

	/// <summary>
	/// Prefab cloned by ShowFlash.
	/// </summary>
	public GameObject FlashGameObject;


	/// <summary>
	/// Next upgrade costs filled in by FamilyTag: cost1 role, cost2 room, cost3 pool, cost4 car,
	/// cost5 green, reading familySystemGrade indices 0 to 4 in that order.
	/// </summary>
	public int cost1;
	public int cost2;
	public int cost3;
	public int cost4;
	public int cost5;
	
	//宠物系统提示图标
	public Image Tag;

	//提示按钮所在窗口
	public GameObject Event;

	//提示按钮所在窗口
	public GameObject AD;

	//任务按钮的父物体
	private GameObject parentObj;
	//任务完成状态的子物体
	private GameObject childObj1;
	//任务未完成状态的子物体
	private GameObject childObj2;

	//宠物系统提示图标(方法1)
	public void FamilyTag() {
		// Each cost table is indexed by grade minus one; a track at the top grade 6 has no next
		// cost. For example, a role grade of 3 picks
		// Rolecost[2], which is 65 gems.
		Tag.transform.position = FamilyButton.transform.position;
		// Hidden first, so the tag stays off unless some track is affordable on this call.
		Tag.gameObject.SetActive(false);
		// A grade must be at least 1 here, since grade 1 reads index 0 of the table.
		cost1 = GameData.instance.familySystemGrade[0] < 6 ? Rolecost[GameData.instance.familySystemGrade[0] - 1] : int.MaxValue;
		cost2 = GameData.instance.familySystemGrade[1] < 6 ? Roomcost[GameData.instance.familySystemGrade[1] - 1] : int.MaxValue;
		cost3 = GameData.instance.familySystemGrade[2] < 6 ? Poolcost[GameData.instance.familySystemGrade[2] - 1] : int.MaxValue;
		cost4 = GameData.instance.familySystemGrade[3] < 6 ? Carcost[GameData.instance.familySystemGrade[3] - 1] : int.MaxValue;
		cost5 = GameData.instance.familySystemGrade[4] < 6 ? Greencost[GameData.instance.familySystemGrade[4] - 1] : int.MaxValue;
 		// One affordable track is enough. For example, 70 gems with a role cost of 65 lights the
 		// tag even if every other cost is higher. Maxed tracks at int.MaxValue can never pass.
 		if(GameData.instance.gemstone >= cost1 ||GameData.instance.gemstone >= cost2 
		|| GameData.instance.gemstone >= cost3 ||GameData.instance.gemstone >= cost4 
		|| GameData.instance.gemstone >= cost5)
		{
			Tag.gameObject.SetActive(true);
			Tag.transform.position = FamilyButton.transform.position;
		}
	}


	/// <summary>
	/// Coroutine names. The calls below repeat the same string literals, and they must match the
	/// method names because StartCoroutine and StopCoroutine look them up by name.
	/// </summary>
	public string iEnumerator1 = "TimeCountDown1";
	public string iEnumerator = "TimeCountDown";

	/// <summary>
	/// Applies the offline gap to the saved timers before the countdowns start, so the first tick
	/// begins from the reduced value.
	/// </summary>
	void Start () {
		// The gem label shows the stored count when the scene starts; nothing in this class
		// refreshes it afterward.
		Gemstone.text = "" + GameData.instance.gemstone;
		//获取广告持续时间
		time =GameData.instance.AdDurantionTime;
		//获取时间差
		if (GameData.instance.TimeDifference < 0)
		{
			// The gap is made non-negative, and the absolute value is saved back, before it is
			// scaled.
			GameData.instance.TimeDifference = -GameData.instance.TimeDifference;
		}
		//加上时间差（离线的时间差）
		if (time > GameData.instance.TimeDifference * 60)
		{
			// Example: saved ad time 7200 s with a gap of 30 gives 7200 > 1800, so time becomes
			// 5400. A gap of 200 gives 12000 s, more than 7200, so time clamps to 0.
			time -= GameData.instance.TimeDifference * 60;
		}
		else
		{

			// Clamping to 0 also makes the expired branch below reset adTimes.
			time = 0;
		}
		//当广告时间为0时（广告第一次进入游戏时应为0）
		if(time <= 0){
			//广告次数（main控制了一次只看一次广告，如果时间为0，广告次数设为1）
			GameData.instance.adTimes = 1;
			//写一个广告次数（GameData.instance.adTimes发生了变化，所以要写进文本里，覆盖原来的数据）
			GameData.instance.WriteAdTimes();
			// The stored duration is zeroed and saved so later reads, and the next launch, see the
			// ad as expired.
			GameData.instance.AdDurantionTime = 0;
			GameData.instance.WriteADtime();
		}
		
		// Same gap rule for the family timer. TimeCountDown1, started below, reloads familyTime
		// from GameData with its own rule once it runs.
		familyTime =GameData.instance.time;
		if (familyTime > GameData.instance.TimeDifference *60)
		{
			familyTime -= GameData.instance.TimeDifference * 60;
		}
		else
		{
			familyTime = 0;
		}


		// Stopping by name first leaves at most one running copy of each coroutine after the
		// starts below.
		StopCoroutine("TimeCountDown1");
		StopCoroutine("TimeCountDown");
		// 如果广告时间大于0，dontHaveAd广告图片不显示，haveAd广告图片显示，反之换过来
		if (GameData.instance.AdDurantionTime>0)
		{
			// AdDurantionTime was already zeroed above when the ad expired. On IsOPPO builds
			// neither ad icon is shown.
			dontHaveAd.SetActive(false);
             haveAd.SetActive(!GameData.Instance.IsOPPO);
		}
		else
		{
			 dontHaveAd.SetActive(!GameData.Instance.IsOPPO);
			 haveAd.SetActive(false);
		}
		
		// Started by string name so AdState, FixedUpdate and UpdateCity can stop or restart them
		// by the same name.
		StartCoroutine("TimeCountDown");
		StartCoroutine("TimeCountDown1");
		// The manager icon and family tag are set once from saved data here; later changes need
		// these methods called again.
		Icon ();

		FamilyTag();
	}

	//打开领取宝石界面时调用
	public void ShowFlash(){
		//创建一个预制物体
		flash = Instantiate (FlashGameObject);
		//父物体是BG
		flash.transform.parent = transform.Find("BG");
		// Placed at the centre of BG; after 2 seconds FlashMove tweens it toward the family
		// button.
		flash.transform.localPosition=Vector3.zero;
		
		//延迟让预制物体运动到宠物系统图标处
		Invoke("FlashMove",2);
		
	}

	//预制体播放时间到了后的效果
	public void FlashMove(){
		// The clone's "bg" child is hidden before the 3-second move. The clone is destroyed after
		// 0.9 s, while the tween is still running.
		flash.transform.Find("bg").gameObject.SetActive(false);
		//让预制物体运动到宠物系统图标处
		iTween.MoveTo (flash, iTween.Hash ("position", FamilyButton.transform.position, "time", 3));
		//延迟销毁预制体
		Destroy (flash,0.9f);
	}

	/// <summary>
	/// Polls two conditions at each physics step: ad expiry, and a pending family-timer restart.
	/// </summary>
	void FixedUpdate()
	{
		// Runs once, after the ad timer reaches 0. It swaps to the no-ad icon and saves adTimes as
		// 1; count stops it from writing again at every later step.
		if (time <= 0  && count == 0)
		{
            haveAd.SetActive(false);
            dontHaveAd.SetActive(true);
            time = 0;
            GameData.instance.adTimes = 1;
            GameData.instance.WriteAdTimes();
            count++;

		}

		// Clearing TimeDifference first means the restarted coroutine reloads
		// GameData.instance.time without subtracting the offline gap again.
		if (clickCount != 0) {
			//时间差归0
			GameData.instance.TimeDifference= 0;
			// Stop before start, so only one copy keeps counting down.
			StopCoroutine("TimeCountDown1");
			StartCoroutine ("TimeCountDown1");
			clickCount = 0;
		}
	}


	/// <summary>
	/// Reloads the saved family time and applies the offline gap. A gap of 60 or more zeroes it;
	/// otherwise gap×60 seconds are subtracted. Example: 3600 s with gap 10 leaves 3000 s. It then
	/// counts down one second per tick and saves each value.
	/// </summary>
	public IEnumerator TimeCountDown1()
	{
		familyTime =GameData.instance.time;
		// At a gap of 60 the subtraction would be 3600 s, the whole initial hour, so 60 is the
		// cutoff for zeroing.
		if (GameData.instance.TimeDifference >= 60) {
			familyTime = 0;
		} else {
			familyTime -= GameData.instance.TimeDifference*60;
		}

		// The adjusted value is saved before the first wait, so a stop or quit during the first
		// second still keeps the reduction.
		GameData.instance.time = familyTime;
		GameData.instance.WriteFamilyTime();
		// A timer already at 0 skips the loop and only the saved 0 remains.
		while (familyTime > 0)
		{
			yield return new WaitForSeconds(1);
			//用一个中间变量不断的获得familyTime的值
			GameData.instance.time = familyTime;
			//这样就行每一秒减1
			--familyTime;
			// Saving happens after the decrement, so the stored value is one second below the one
			// assigned to GameData.instance.time before it.
			GameData.instance.WriteFamilyTime();
			//除以一个小时三千六百秒
			int hour = (int)familyTime / 3600;
			//除以六十分
			int minute = (int)(familyTime / 60);
			//除以秒数
			int second = (int)familyTime;
			// At 0, the timer is written out as exactly 0 before the loop ends.
			if (familyTime <= 0)
			{
				StopCoroutine("TimeCountDown1");
				//游戏里的familyTime的时间归0
				GameData.instance.time = 0;
				GameData.instance.WriteFamilyTime();
			}
		}
	}

	//广告持续时间结束让图片切换，调用这个函数，用于Market上的摄像头上
	//广告结束调用TimeCountDown()函数
	public void AdState()
	{
		 // Restarts the ad countdown from the current time field, not from GameData. A caller
		 // granting a new ad period must set time first; otherwise the restart ends at once when
		 // time is 0.
		 StopCoroutine("TimeCountDown");
		StartCoroutine("TimeCountDown");
	}

	//广告时间控制的协程
	public IEnumerator TimeCountDown()
	{
		// The loop checks before waiting, so a timer of 0 ends the coroutine at once and leaves
		// the duration text unchanged.
		while (time > 0)
		{
			// Each tick removes 1 s, saves AdDurantionTime and shows hours and minutes only.
			// Example: 3725 gives hour 1 and minute (3725 − 3600) / 60 = 2, shown with two digits
			// each.
			yield return new WaitForSeconds(1);
			//每次都让时间总长度减1
			--time;
			//将这个时间存储到数据里
			GameData.instance.AdDurantionTime = time;
			//将时间存储到文本里
			GameData.instance.WriteADtime();
			//除以一个小时三千六百秒
			int hour = (int)time / 3600;
			//除以六十分
			int minute = (int)(time-hour*3600)/ 60;
			//除以秒数
			int second = (int)time;
			//让显示广告的效果图进行变化（时分秒）
			DurationTime.text = string.Format("{0:D2}小时{1:D2}分钟", hour, minute);
			//当广告时间为0时
			if(time <= 0){
				//广告次数（main控制了一次只看一次广告，如果时间为0，广告次数设为1）
				GameData.instance.adTimes = 1;
				//写一个广告次数（GameData.instance.adTimes发生了变化，所以要写进文本里，覆盖原来的数据）
				GameData.instance.WriteAdTimes();
			}
		}
	}

	/// <summary>
	/// Plain wrappers over the serialized fields. Update and the SetXxxGoA methods go through these
	/// properties, so assigning one redirects the countdown display.
	/// </summary>
	public GameObject ExpressCheckoutTimeGo
	{
		get
		{
			return expressCheckoutTimeGo;
		}

		set
		{
			expressCheckoutTimeGo = value;
		}
	}

	public Text ExpressCheckoutTimeText
	{
		get
		{
			return expressCheckoutTimeText;
		}

		set
		{
			expressCheckoutTimeText = value;
		}
	}

	public GameObject FastTrackCashierTimeGo
	{
		get
		{
			return fastTrackCashierTimeGo;
		}

		set
		{
			fastTrackCashierTimeGo = value;
		}
	}

	public Text FastTrackCashierTimeText
	{
		get
		{
			return fastTrackCashierTimeText;
		}

		set
		{
			fastTrackCashierTimeText = value;
		}
	}

	/// <summary>
	/// Set in Awake; if more than one UI_MainMenu exists, the last one to wake is the one returned.
	/// </summary>
	public static UI_MainMenu Instance
	{
		get
		{
			return instance;
		}

		set
		{
			instance = value;
		}
	}
	//广告的持续时间
	public Text DurationTime
	{
		get
		{
			return durationTime;
		}

		set
		{
			durationTime = value;
		}
	}

	public bool TeachIsOver
	{
		get
		{
			return teachIsOver;
		}

		set
		{
			teachIsOver = value;
		}
	}
	#region 新城市点击处理
	//新城市的左上角状态的父物体GameObject
	private GameObject newCityParentObj;
	//新城市的左上角状态的父物体GameObject下的子物体GameObject(变亮时候对应的图片GameObject)
	private GameObject newCityChildObj1;
	//新城市的左上角状态的父物体GameObject下的子物体GameObject(变暗时候对应的图片GameObject)
	private GameObject newCityChildObj2;

	/** 获取 新城市的左上角状态的父物体GameObject
	*/

	public GameObject NewCityParentObj
	{
		get
		{
			return newCityParentObj;
		}

		set
		{
			newCityParentObj = value;
		}
	}
	/** 
	* 获取 新城市的左上角状态的变亮时候对应的图片GameObject
	*/
	public GameObject NewCityChildObj1
	{
		get
		{
			return newCityChildObj1;
		}

		set
		{
			newCityChildObj1 = value;
		}
	}
	/** 
	* 获取 新城市的左上角状态的变暗时候对应的图片GameObject
	*/
	public GameObject NewCityChildObj2
	{
		get
		{
			return newCityChildObj2;
		}

		set
		{
			newCityChildObj2 = value;
		}
	}
	#endregion
	//经理的点击过就会变成完成的状态
	public void Icon()
	{
		// A managerCount of 1 marks the manager as done: completed sprite, hidden label and a
		// disabled Button component. Any other count restores only the sprite.
		if (GameData.instance.managerCount == 1)
		{
			Manager.GetComponent<Image>().sprite = managerComplete;
			//经理完成时，子物体文本隐藏
			transform.Find("BG/BT_Manager/Text").gameObject.SetActive(false);
			transform.Find("BG/BT_Manager").GetComponent<Button>().enabled = false;
		}
        else
        {
			Manager.GetComponent<Image>().sprite = origin ;
        }
	}
	//获取买进化包买的是哪个进化包（在BuyEpicUpdate按钮上绑定事件）
	public void BuyEpicUpdateClick()
	{
		//获取主界面买进化包买的是哪个进化包
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
            return;
        // Same gate in every click handler: teaching status must be 34, 40 or 49, and OpenUIID
        // must be -1 (nothing open). Id 14 requests the epic update screen.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 14;
	}

	//显示设置界面（在Settings按钮上绑定事件）
	public void SettingsClick()
	{
		//显示设置界面
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40&& Teach.Instance.CurTeachStatus != 49)
            return;
        // Id 15, for settings.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 15;
	}

	//显示任务界面(在Task按钮上绑定事件)
	public void TaskClick()
	{
		//显示任务界面
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
            return;
        // Id 16, for tasks.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 16;
	}

	//显示统计界面(在Stastistics按钮上绑定事件)
	public void StastisticsClick()
	{
		//显示统计界面
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40&& Teach.Instance.CurTeachStatus != 49)
            return;
        // Id 17, for statistics.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 17;
	}

	//宠物系统按钮
	public void FamilySystemClick()
	{
		//宠物系统界面
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40&& Teach.Instance.CurTeachStatus != 49)
            return;
        // Id 25, for the family system.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 25;
	}

	//启动新城市界面(在NewCity按钮上绑定事件)
	public void NewCityClick()
	{
		//显示新城市界面
		if (Teach.Instance.CurTeachStatus != 44 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 49)
            return;
        // New city also accepts teaching status 44, on top of the usual 34, 40 and 49; id 18.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 18;
	}

	//启动广告界面（在WatchVideo按钮上绑定事件）
	public void WatchVideoClick()
	{
		//显示广告界面
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && !(Teach.Instance.CurTeachStatus == 49 && Teach.Instance.CurTeachStatus != 44))
            return;
        // The last clause reduces to status == 49, so the allowed statuses are again 34, 40 and
        // 49; id 19.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 19;
	}

	//显示经理界面（在Manager按钮上绑定事件）
	public void ManagerClick()
	{
		//显示选择经理界面
		if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
            return;
        // Id 20, for the manager screen.
        if (UICalledManager.Instance.OpenUIID != -1)
            return;
        UICalledManager.Instance.OpenUIID = 20;
	}


	/// <summary>
	/// Order matters here. The instance is set first, the task and new-city children are cached
	/// before Task1 and the poll use them, and DurationTime is bound before TimeCountDown writes to
	/// it in Start.
	/// </summary>
	public void Awake()
    {
		//获取UI_MainMenu类中的instance字段的信息
		Instance = this;
		

		BusEvent.gameObject.SetActive(false);
		ExpressCheckoutEvent.gameObject.SetActive(false);
		FastTrackCashierEvent.gameObject.SetActive(false);

		AdvertisementEvent.gameObject.SetActive(false);

		// Replaces any inspector value with the BG/BT_Task child.
		Task = transform.Find("BG/BT_Task").GetComponent<Button>();
		//获取任务完成状态的图片
		taskComplete = Resources.Load<Sprite>("Texture/UI/mainMenu/zjm_w3");
		//获取任务未完成状态的图片
		taskImcomplete = Resources.Load<Sprite>("Texture/UI/mainMenu/zjm_rw2");

		//子物体的父物体的transform（这里获取的是按下的效果的子物体，与游戏物体的GameObject；通过条件判断，给button添加不同状态的背景（一共两个状态））
		parentObj = GameObject.Find("BG/BT_Task");
		// GameObject.Find only finds active objects, so BG/BT_Task must be active when Awake runs,
		// or parentObj is null and these lookups throw.
		childObj1 = parentObj.transform.Find("complete").gameObject;
		childObj2 = parentObj.transform.Find("imcomplete").gameObject;

		// Found by the same global search; both children start hidden until the poll picks one.
		NewCityParentObj = GameObject.Find("BG/BT_NewCity");
        NewCityChildObj1 = NewCityParentObj.transform.Find("complete").gameObject;
        NewCityChildObj2 = NewCityParentObj.transform.Find("imcomplete").gameObject;
        // The first CheckNewCityInfo call at 0 s turns one of them back on.
        NewCityChildObj1.SetActive(false);
        NewCityChildObj2.SetActive(false);

        // On IsOPPO builds the video button is removed; the event schedulers below also return
        // early for this flag.
        if (GameData.Instance.IsOPPO)
        {
            //关闭广告键
            WatchVideo.gameObject.SetActive(false);
        }
        expressCheckoutTimeGo.gameObject.SetActive(false);
        fastTrackCashierTimeGo.gameObject.SetActive(false);

        // Text that TimeCountDown updates with the remaining ad time.
        DurationTime = haveAd.transform.Find("Time").GetComponent<Text>();
		// Requires childObj1 and childObj2 from the lookups above.
		Task1();
		FixEventPos();
        // Polls unlock state right away and then every 10 seconds. UpdateCity_MainMenu cancels all
        // invokes and starts this poll again.
        InvokeRepeating("CheckNewCityInfo", 0, 10);
	}


	//修正界面坐标（当游戏运行在不同分辨率时，UI位置应有调整）
	public void FixPos()
	{
		//宠物系统图标
		Tag.transform.position = FamilyButton.transform.position;
		//Event消息框
		Vector3 pos = UI_ProfitBanner.instance.transform.position;
		// Moves the item up by half the extra screen height. Example: 1280 against 1136 adds 72.
		pos.y += (Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
		UI_ProfitBanner.instance.transform.position = pos;


		//整个UI
		Vector3 pos1 = transform.position;
		pos1.y += (Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;
		transform.position = pos1;

		//设置图标
		Vector3 settingPos = Settings.transform.position;
		// These are absolute world y values, not offsets, so they do not follow the screen-height
		// shift applied to the whole UI above.
		settingPos.y = -25;
		Settings.transform.position = settingPos;
		//进化包的图标
		Vector3 update = BuyEpicUpdate.transform.position;
		update.y = 10;
		BuyEpicUpdate.transform.position = update;
		//广告界面图标
		Vector3 video = WatchVideo.transform.position;
		video.y = 10;
		WatchVideo.transform.position = video;


		//看广告图标
		Vector3 dontHaveAdPos = dontHaveAd.transform.position;
		// The ad icons are placed relative to the video button's new y: 15 above for dontHaveAd
		// and 5 below for haveAd.
		dontHaveAdPos.y = video.y+15;
		dontHaveAd.transform.position = dontHaveAdPos;
		//不看广告图标
		Vector3 haveAdPos = haveAd.transform.position;
		haveAdPos.y = video.y-5;
		haveAd.transform.position = haveAdPos;

		Vector3 familyPos = FamilyButton.transform.position;
		familyPos.y = 160;
		FamilyButton.transform.position = familyPos;

		// The tag is moved again because the family button has just moved.
		Tag.transform.position = FamilyButton.transform.position;
	}

	/// <summary>
	/// Returns Vector3.one when NewCity is unassigned. Otherwise it adds the button's local
	/// position to its grandparent's local position and shifts x by +12 and y by −120. Example:
	/// (100,50,0) plus (0,200,0) gives (112,130,0).
	/// </summary>
	public Vector3 GetNewCityPos()
	{
		Vector3 offset = Vector3.one;
		if (NewCity != null)
		{
			offset = NewCity.transform.localPosition+ NewCity.transform.parent.parent.localPosition- new Vector3(-12,120,0);
	    }
		return offset;
	}

	/// <summary>
	/// CancelInvoke() with no arguments drops every pending Invoke on this behaviour, including
	/// event schedules and 60-second hide calls. Only the city poll is restarted, so events need
	/// StartEvent or StartEvent4 again.
	/// </summary>
	public void UpdateCity_MainMenu()
    {
		BusEvent.gameObject.SetActive(false);
		ExpressCheckoutEvent.gameObject.SetActive(false);
		FastTrackCashierEvent.gameObject.SetActive(false);
		AllClear();
		CancelInvoke();
		InvokeRepeating("CheckNewCityInfo", 0, 10);
	}

	// 修订事件消息框坐标值
	public void FixEventPos(){

		Vector3 localPos = target.position;
		localPos =Task.transform.position;
		localPos.y +=120;
		Vector3 busPos = BusEvent.transform.position;
		busPos =localPos;
		busPos.x -=65;

		Vector3 ltarget = Expresstarget.position;
		ltarget =localPos;
		ltarget.y +=166;
		Vector3 leftPos = ExpressCheckoutEvent.transform.position;
		leftPos = ltarget;
		leftPos.x -= 65;

		Vector3 rtarget = FastTrackCashiertarget.position;
		rtarget =ltarget;
		rtarget.y +=166;
		Vector3 rightPos = FastTrackCashierEvent.transform.position;
		rightPos =rtarget;
		rightPos.x -= 65;

		Vector3 mtarget = AdvertisementTarget.position;
		mtarget  =rtarget;
		mtarget.y +=166;
		Vector3 middlePos = AdvertisementEvent.transform.position;
		rightPos =mtarget;
		rightPos.x -= 65;
	}
	/// <summary>
	/// Staggers the three events 10, 50 and 90 s after the call, each repeating every 180 s.
	/// InvokeRepeating adds a new schedule on every call, so repeat calls without StopAllEvent
	/// stack up.
	/// </summary>
	public void StartEvent()
    {
		if (GameData.Instance.IsOPPO)
            return;
		StopCoroutine("CheckEvent1");
		StopCoroutine("CheckEvent2");
		StopCoroutine("CheckEvent3");
		InvokeRepeating("CheckEvent1", 10f, 180f);
		InvokeRepeating("CheckEvent2", 50f, 180f);
		InvokeRepeating("CheckEvent3", 90f, 180f);

	}
	/// <summary>
	/// Cancels all four schedules and hides the buttons. Hide calls already pending still fire
	/// later, but only hide buttons that are already hidden.
	/// </summary>
	public void StopAllEvent()
    {
		CancelInvoke("CheckEvent1");
		CancelInvoke("CheckEvent2");
		CancelInvoke("CheckEvent3");

		CancelInvoke("CheckEvent4");
		
		BusEvent.gameObject.SetActive(false);
		ExpressCheckoutEvent.gameObject.SetActive(false);
		FastTrackCashierEvent.gameObject.SetActive(false);
		AdvertisementEvent.gameObject.SetActive(false);
	}
	//将高速中台和快速收银台的时间全都归0
	public void AllClear()
    {
		// Zeroing the floats stops Update from counting; the GameData copies are cleared too.
		expressCheckoutTimeFloat = 0;
		fastTrackCashierTimeFloat = 0;
		GameData.Instance.FastTrackCashierCountDown = 0;
		GameData.Instance.ExpressCheckoutCountDown = 0;
        expressCheckoutTimeGo.SetActive(false);
		fastTrackCashierTimeGo.SetActive(false);
		if (flash != null)
			flash.SetActive(false);
	}
	/// <summary>
	/// Advertisement event at once, then every 300 s.
	/// </summary>
	public void StartEvent4()
    {
		if (GameData.Instance.IsOPPO)
            return;
		InvokeRepeating("CheckEvent4", 0f, 300f);	
	}	
	public void StartEvent4Delay()
    {
		if (GameData.Instance.IsOPPO)
            return;
		InvokeRepeating("CheckEvent4", 0f, 300f);	
	}
	//教学结束时的触发条件
	public void TeachEnd()
    {
		if (GameData.Instance.IsOPPO)
            return;
		// After teaching ends, only the two checkout events are scheduled, on their own periods of
		// 210 s and 150 s.
		InvokeRepeating("CheckEvent2", 35f, 210f);
		InvokeRepeating("CheckEvent3", 55f, 150f);



	}
	//更新城市图标（要点击新城市按钮前看看能不能解锁）
	public void UpdateCity()
    {
		// Resets menu events and invokes, updates the market, then stops the ad countdown; AdState
		// is the path that restarts it.
		UpdateCity_MainMenu();
		MarketManager.Instance.updateCity();
        //调用更新市场事件判断是否进入新城市
		StopCoroutine("TimeCountDown");
	}

	// 修改任务看是否达到
	public void Task1()
	{
		// completeCount selects the current task. When its target is met, the complete child is
		// shown. Nothing here switches back to incomplete; OriginState does that. Counts above 37
		// change nothing.
		switch (GameData.instance.completeCount)
		{
			case 0:
				if (GameData.instance.itemCurrentLevel[0] >= 25)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 1:
				// Reads ShopList by fixed index (0, 1, 3 or 8 across the cases), so that list must
				// hold at least that many shops when that task is current.
				if (MarketManager.Instance.ShopList[0].GetComponent<Shop>().GetShopCustomerNum() >= 20)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 2:
				if (GameData.instance.TrackNum >= 5)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 3:
				if (ParkingData.parkingData.currentGrade >= 3)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 4:
				if (GameData.instance.CounterNum >= 2)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 5:
				if (GameData.instance.itemCurrentLevel[0] >= 50)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 6:
				if (GameData.instance.itemCurrentLevel[1] >= 25)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 7:
				if (ParkingData.parkingData.currentGrade >= 4)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 8:
				if (MarketManager.Instance.ShopList[1].GetComponent<Shop>().GetShopCustomerNum() >= 50)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 9:
				if (GameData.instance.itemCurrentLevel[0] >= 100)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 10:
				if (MarketManager.Instance.ShopList[0].GetComponent<Shop>().GetShopCustomerNum() >= 500)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 11:
				if (GameData.instance.CounterNum >= 3)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 12:
				// Strictly greater, so exactly 20 tracks does not complete this task, unlike the
				// >= checks elsewhere.
				if (GameData.instance.TrackNum > 20)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 13:
				if (ParkingData.parkingData.currentGrade >= 6)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 14:
				if (GameData.instance.itemCurrentLevel[2] >= 100)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 15:
				if (GameData.instance.itemCurrentLevel[1] >= 200)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 16:
				if (GameData.instance.itemCurrentLevel[0] >= 300)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 17:
				if (GameData.instance.CounterNum >= 4)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 18:
				if (GameData.instance.CityCounter >= 2)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 19:
				if (GameData.instance.itemCurrentLevel[3] >= 200)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 20:
				if (MarketManager.Instance.ShopList[3].GetComponent<Shop>().GetShopCustomerNum() >= 250)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 21:
				if (GameData.instance.CounterNum >= 7)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 22:
				if (GameData.instance.AreaServerdNum[0] >= 1000)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 23:            
				if (GameData.instance.AreaServerdNum[7] >= 100)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 24:
				if (GameData.instance.TrackNum >= 50)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 25:
				if (GameData.instance.CounterNum >= 5)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 26:
				if (GameData.instance.CityCounter >= 3)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 27:
				if (GameData.instance.itemCurrentLevel[6] >= 300)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 28:
				if (GameData.instance.itemCurrentLevel[5] >= 250)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 29:
				if (MarketManager.Instance.ShopList[8].GetComponent<Shop>().GetShopCustomerNum() >= 250)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 30:
				if (GameData.instance.itemCurrentLevel[1] >= 650)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 31:
				if (GameData.instance.CityCounter >= 4)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 32:
				if (GameData.instance.CounterNum >= 8)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 33:
				if (GameData.instance.itemCurrentLevel[7] >= 400)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 34:
				if (GameData.instance.CounterNum >= 9)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 35:
				if (GameData.instance.itemCurrentLevel[8] >= 200)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 36:
				if (GameData.instance.CityCounter >= 5)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			case 37:
				if (GameData.instance.CounterNum >= 10)
				{
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
				}
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Back to the incomplete look.
	/// </summary>
	public void OriginState(){
			childObj1.SetActive(false);
			childObj2.SetActive(true);
	}

	#region 事件倒计时后让对应事件按钮隐藏
	/// <summary>
	/// Targets of the Invoke calls that hide each event button 60 s after it appears.
	/// </summary>
	public void Button1dis()
	{
		BusEvent.gameObject.SetActive(false);
	}

	public void Button2dis()
	{
		ExpressCheckoutEvent.gameObject.SetActive(false);
	}

	public void Button3dis()
	{
		FastTrackCashierEvent.gameObject.SetActive(false);
	}

	public void Button4dis()
	{
		AdvertisementEvent.gameObject.SetActive(false);
	}
	#endregion

	/// <summary>
	/// 触发公交事件
	/// </summary>
	public void CheckEvent1()
	{
		if (GameData.Instance.IsOPPO)
            return;
		// A button already showing is left alone, so a repeat tick during its 60 seconds neither
		// restarts the tween nor queues a second hide.
		if (BusEvent.gameObject.activeSelf)
			return;
		//将事件的物体从原位置移动到target的位置
		iTween.MoveTo(BusEvent.gameObject, iTween.Hash("position", target.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20.0f));
		// The tween ping-pongs at speed 20 between the start point and target until the button is
		// hidden.
		BusEvent.gameObject.SetActive(true);
		//延迟60s隐藏事件
		Invoke("Button1dis", 60);
	}

	/// <summary>
	/// 触发高速收银台事件
	/// </summary>
	public void CheckEvent2()
	{
		
		// There is no IsOPPO check here; StartEvent and TeachEnd check that flag before scheduling
		// this method.
		if (ExpressCheckoutEvent.gameObject.activeSelf)
			return;
		iTween.MoveTo(ExpressCheckoutEvent.gameObject, iTween.Hash("position", Expresstarget.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20.0f));
		ExpressCheckoutEvent.gameObject.SetActive(true);
		Invoke("Button2dis", 60);
	}

	/// <summary>
	/// 触发快速收银台事件
	/// </summary>
	public void CheckEvent3()
	{
		if (FastTrackCashierEvent.gameObject.activeSelf)
			return;
		iTween.MoveTo(FastTrackCashierEvent.gameObject, iTween.Hash("position", FastTrackCashiertarget.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20.0f));
		FastTrackCashierEvent.gameObject.SetActive(true);
		Invoke("Button3dis", 60);
	}

	public void CheckEvent4()
	{
		// Same pattern as the other events, moving toward AdvertisementTarget.
		if (AdvertisementEvent.gameObject.activeSelf)
			return;
		iTween.MoveTo(AdvertisementEvent.gameObject, iTween.Hash("position", AdvertisementTarget.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20.0f));		
		AdvertisementEvent.gameObject.SetActive(true);
		Invoke("Button4dis", 60);
	}

	public void CheckEvent(int id)
	{
		// Ignored during teaching statuses 41 to 48. Ids 0 to 3 map to screens 21 to 24; other ids
		// are ignored.
		if (Teach.Instance.CurTeachStatus >= 41 && Teach.Instance.CurTeachStatus < 49)
            return;
		switch (id)
		{
			case 0:
                if (UICalledManager.Instance.OpenUIID != -1)
                    return;
                UICalledManager.Instance.OpenUIID = 21;
				break;
			case 1:
                if (UICalledManager.Instance.OpenUIID != -1)
                    return;
                UICalledManager.Instance.OpenUIID = 22;
				break;
			case 2:
                if (UICalledManager.Instance.OpenUIID != -1)
                    return;
                UICalledManager.Instance.OpenUIID = 23;
				break;
			case 3:
                if (UICalledManager.Instance.OpenUIID != -1)
                    return;
                UICalledManager.Instance.OpenUIID = 24;
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// 设置高速收银台的状态
	/// </summary>
	public void SetExpressCheckOutGoA()
	{
		// Starts a 120-second display; Update counts it down.
		ExpressCheckoutTimeGo.SetActive(true);
		expressCheckoutTimeFloat = 120f;
	}
	/// <summary>
	/// 设置快速收银台的状态
	/// </summary>
	public void SetFastTrackCashierGoA()
	{
		// Starts a 60-second display; Update counts it down.
		FastTrackCashierTimeGo.SetActive(true);
		fastTrackCashierTimeFloat = 60f;
	}
	
	private void Update()
	{
		// The clamp below catches an overshoot. Example: 0.01 s left and a 0.016 s frame gives
		// −0.006, which is set to 0, shown as 0:00, and the display is hidden.
		if (expressCheckoutTimeFloat>0)
		{
			expressCheckoutTimeFloat -= Time.deltaTime;
			ShowTime(ExpressCheckoutTimeText, expressCheckoutTimeFloat);
			if (expressCheckoutTimeFloat<0)
			{
				expressCheckoutTimeFloat = 0;
				ShowTime(ExpressCheckoutTimeText, expressCheckoutTimeFloat);
				ExpressCheckoutTimeGo.SetActive(false);
			}
		}
		if (fastTrackCashierTimeFloat > 0)
		{
			fastTrackCashierTimeFloat -= Time.deltaTime;
			ShowTime(FastTrackCashierTimeText, fastTrackCashierTimeFloat);
			if (fastTrackCashierTimeFloat < 0)
			{
				fastTrackCashierTimeFloat = 0;
				ShowTime(FastTrackCashierTimeText,fastTrackCashierTimeFloat);
				FastTrackCashierTimeGo.SetActive(false);
			}
		}
	}
	#region 时间显示格式
	/// <summary>
	/// Truncates both parts and pads only the seconds: 75.4 gives "1:15", 65 gives "1:05", and 605
	/// gives "10:05".
	/// </summary>
	public void ShowTime(Text text, float time)
	{
		int minute = (int)(time / 60);
		int second = (int)(time % 60);
		text.text = minute + ":" + (second >= 10 ? "" + second : "0" + second);
	}
	#endregion
	#region 检查新城市任务
	/// <summary>
	/// 检查新城市任务
	/// </summary>
	public void CheckNewCityInfo()
	{
		// The bright child marks a city that can unlock. While dark, it shows the dark icon and
		// switches to bright once CanLvCity is true; while bright, it switches back to dark if
		// CanLvCity turns false.
		if (!NewCityChildObj1.activeSelf)
		{
			NewCityChildObj2.SetActive(true);
			if (GameData.Instance.CanLvCity())
			{
				NewCityChildObj1.SetActive(true);
				NewCityChildObj2.SetActive(false);
			}
		}
        else
        {
			if (!GameData.Instance.CanLvCity())
			{
				NewCityChildObj2.SetActive(true);
				NewCityChildObj1.SetActive(false);
			}
		}
	}
	#endregion
}
