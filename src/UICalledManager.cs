/*
 * Opens the game's UI panels from prefabs on request. One persistent instance, reached through
 * Instance, loads every panel prefab from Resources once in Awake and creates a profit banner
 * under itself. Each Call method then moves this object under the canvas exposed by AddUI.instance
 * and instantiates one prefab as its child. Most of them also call UI_MainMenu.Instance.Task1 and
 * play the sound named "2". cloneObj holds the panel from the latest Call method that opened one,
 * so the methods share and overwrite it. Awake must have run, and AddUI.instance must exist,
 * before any Call method is used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICalledManager : MonoBehaviour
{
	/// <summary>
	/// Backing field for Instance. Awake writes it through the setter, so whichever instance wakes
	/// last replaces any earlier one.
	/// </summary>
	public static UICalledManager instance;
    //UI枚举
    public const int UI_PARKING = 0;
    /// <summary>
    /// IDs run consecutively from 0 to 25. UI_AREA_0 to UI_AREA_10 take 3 to 13, so area n has ID n
    /// + 3; for example, UI_AREA_4 is 7.
    /// </summary>
    public const int UI_OFFICE = 1;
    public const int UI_CHECKER = 2;
    public const int UI_AREA_0 = 3;
    public const int UI_AREA_1 = 4;
    public const int UI_AREA_2 = 5;
    public const int UI_AREA_3 = 6;
    public const int UI_AREA_4 = 7;
    public const int UI_AREA_5 = 8;
    public const int UI_AREA_6 = 9;
    public const int UI_AREA_7 = 10;
    public const int UI_AREA_8 = 11;
    public const int UI_AREA_9 = 12;
    public const int UI_AREA_10 = 13;
    public const int UI_BuyEpicUpdate = 14;
    public const int UI_SETTINGS = 15;
    public const int UI_TASK = 16;
    public const int UI_CallStastistics = 17;
    public const int UI_NEWCITY = 18;
    public const int UI_CallAdvertising = 19;
    public const int UI_CallManager = 20;
    public const int UI_CallExtra_customer = 21;
    public const int UI_CallQuick_checkOut = 22;
    public const int UI_CallFast_customer = 23;
    public const int UI_Advertisement = 24;
    public const int UI_CallFamilySystem = 25;
    
    /// <summary>
    /// Prefab references filled once by Awake with Resources.Load. A path that does not resolve
    /// leaves its field null, and the matching Call method then fails at Instantiate.
    /// </summary>
    private GameObject AdvertisingPreb;
    private GameObject CashierPreb;
    private GameObject EpicUpdatePreb;
    private GameObject Extra_customerPreb;
    private GameObject Fast_customerPreb;
    private GameObject AdvertisementPreb;
    private GameObject MainMenuPreb;
    private GameObject ManagerPreb;
    private GameObject OfflinePreb;
    private GameObject ParkingPreb;
    private GameObject Quick_CheckOutPreb;
    private GameObject SettingsPreb;
    private GameObject TaskPreb;
    private GameObject VIPPreb;
    private GameObject AreaPreb;
    private GameObject OfficePreb;
    private GameObject TeachPreb;
    private GameObject LoadPreb;
    private GameObject canvas;
    private GameObject ProfitBannerPreb;
    /// <summary>
    /// Banner instance created in Awake and kept as a child of this object.
    /// </summary>
    private GameObject banner;
    /// <summary>
    /// Panel created by the most recent Call method that opened one. Each such call replaces the
    /// reference and does not destroy the previous panel.
    /// </summary>
    private GameObject cloneObj;
    private GameObject StastisticsPreb;
    private GameObject NewCityPreb;
    private GameObject FullScreenMaskPreb;
    private GameObject FamilySystem;
    private GameObject CreateRole;

    public static UICalledManager Instance
    {
        get
        {
            // Lazily creates a host GameObject when none exists. AddComponent runs Awake
            // immediately, which already assigns instance through the setter and loads the
            // prefabs, so the GetComponent result is that same component. Setting name renames the
            // host GameObject.
            if(instance == null)
            {
                GameObject go = new GameObject();
                go.AddComponent<UICalledManager>();
                instance = go.GetComponent<UICalledManager>();
                instance.name = "UICalledManager";
            }
            return instance;
        }

        set
        {
            
            instance = value;
        }
    }

    /// <summary>
    /// Starts at -1. This class only stores the value through OpenUIID and never reads it itself.
    /// </summary>
    private int openUIID = -1;
	public int OpenUIID {
		get {
			return openUIID;
		}
		set {
			openUIID = value;
		}
	}


    private void Awake()
    {
        // Assigned before the prefab loads, so the lazy getter finds instance already set as soon
        // as AddComponent returns.
        Instance = this;
       
        AdvertisingPreb = Resources.Load<GameObject>("Prefabs/UI/Advertising/UI_Advertising");
        CashierPreb = Resources.Load<GameObject>("Prefabs/UI/Cashier/UI_Cashier");
        EpicUpdatePreb = Resources.Load<GameObject>("Prefabs/UI/EpicUpdate/UI_epicUpdate");
        Extra_customerPreb = Resources.Load<GameObject>("Prefabs/UI/Extra_customer/UI_extra_customer");
        Fast_customerPreb = Resources.Load<GameObject>("Prefabs/UI/Fast_customer/UI_fast_cashier");
        AdvertisementPreb = Resources.Load<GameObject>("Prefabs/UI/OtherAD/UI_OtherAd");
        MainMenuPreb = Resources.Load<GameObject>("Prefabs/UI/MainMenu/UI_mainMenu");
        ManagerPreb = Resources.Load<GameObject>("Prefabs/UI/Manager/UI_manager");
        OfflinePreb = Resources.Load<GameObject>("Prefabs/UI/Offline/UI_offline");
        ParkingPreb = Resources.Load<GameObject>("Prefabs/UI/Parking/UI_Parking");
        Quick_CheckOutPreb = Resources.Load<GameObject>("Prefabs/UI/Quick_checkOut/UI_quick_checkOut");
        SettingsPreb = Resources.Load<GameObject>("Prefabs/UI/Settings/UI_Setting");
        TaskPreb = Resources.Load<GameObject>("Prefabs/UI/Task/UI_task");
        VIPPreb = Resources.Load<GameObject>("Prefabs/UI/VIP/UI_VIP");
        AreaPreb = Resources.Load<GameObject>("Prefabs/UI/Area/UI_Area");
        OfficePreb = Resources.Load<GameObject>("Prefabs/UI/Office/UI_office");
        TeachPreb = Resources.Load<GameObject>("Prefabs/UI/Teach/UI_Teach");
        LoadPreb = Resources.Load<GameObject>("Prefabs/UI/Load/UI_Load");
        StastisticsPreb = Resources.Load<GameObject>("Prefabs/UI/Stastistics/UI_stastistics");
        ProfitBannerPreb = Resources.Load<GameObject>("Prefabs/UI/Image/ProfitBanner");
        NewCityPreb = Resources.Load<GameObject>("Prefabs/UI/NewCity/UI_NewCity");
        FullScreenMaskPreb = Resources.Load<GameObject>("Prefabs/UI/FullScreenMask/FullScreenMask");
        FamilySystem = Resources.Load<GameObject>("Prefabs/UI/FamilySystem/FamilySystem");
        CreateRole = Resources.Load<GameObject>("Prefabs/UI/CreateRole/UI_CreateRole");
        // Marks this object to survive scene loads, so the prefab references and the banner are
        // not rebuilt for each scene.
        DontDestroyOnLoad(this.gameObject);

        // The banner is created before any panel, so it is the first child. SetParent here keeps
        // world coordinates, and only the scale is reset to one afterwards.
        banner = Instantiate (ProfitBannerPreb);
        banner.transform.SetParent (transform);
        banner.transform.localScale = Vector3.one;
    }

    private float fixDown=0;
    // Use this for initialization
    void Start()
	{
		
	}

    public void CallAdvertising()
	{
		Sound.Instance.PlayAudioByName("2");
		// Each Call method first moves this manager under AddUI's canvas and resets its scale. The
		// following SetParent(transform, false) then keeps the prefab's own local position,
		// rotation and scale relative to this object.
		transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
		cloneObj = Instantiate(AdvertisingPreb);
		cloneObj.transform.SetParent(transform, false);
		// Task1 on the main menu runs only after the new panel exists, in the same order as most
		// Call methods.
		UI_MainMenu.Instance.Task1();
	}

	public void CallFamilySystem()
	{
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(FamilySystem);
		cloneObj.transform.SetParent(transform, false);
		// Besides opening the panel, this shows MarketManager's Ani object and hides the profit
		// banner and each listed main-menu control. Nothing in this class turns them back on.
		MarketManager.Instance.Ani.gameObject.SetActive(true);
		UI_ProfitBanner.instance.gameObject.SetActive(false);
		UI_MainMenu.Instance.Manager.gameObject.SetActive(false);
		UI_MainMenu.Instance.NewCity.gameObject.SetActive(false);
		UI_MainMenu.Instance.Stastistics.gameObject.SetActive(false);
		UI_MainMenu.Instance.Task.gameObject.SetActive(false);
		UI_MainMenu.Instance.Settings.gameObject.SetActive(false);
		UI_MainMenu.Instance.Event.SetActive(false);
		UI_MainMenu.Instance.WatchVideo.gameObject.SetActive(false);
		UI_MainMenu.Instance.AD.SetActive(false);
		UI_MainMenu.Instance.BuyEpicUpdate.gameObject.SetActive(false);
		UI_MainMenu.Instance.FamilyButton.gameObject.SetActive(false);
		UI_MainMenu.Instance.Tag.gameObject.SetActive(false);
		UI_MainMenu.Instance.Task1();
	}

	public void CallCashier()
	{
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(CashierPreb);
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallEpicUpdate()
    {
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(EpicUpdatePreb);
        cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallExtra_customer()
    {
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(Extra_customerPreb);
        cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallFast_customer()
    {
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(Fast_customerPreb);
        cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallAdvertisement()
    {
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(AdvertisementPreb);
        cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallMainMenu()
    {
        // Unlike most Call methods, this plays no sound and does not call Task1.
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(MainMenuPreb);
        // SetParent without false keeps world coordinates, so scale and local position are reset
        // explicitly afterwards. The manager itself is also moved to the canvas origin.
        cloneObj.transform.SetParent(transform);
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.localPosition = Vector3.zero;
        transform.localPosition = Vector3.zero;
        // The mask is added after the main menu, making it a later sibling that uGUI draws on top
        // of the menu. It is not stored in cloneObj.
        GameObject fullScreen=Instantiate(FullScreenMaskPreb);
        fullScreen.transform.SetParent(transform);
        fullScreen.transform.localScale = Vector3.one;
        fullScreen.transform.localPosition = Vector3.zero;
    }

    public void CallManager()
    {
        Sound.Instance.PlayAudioByName("2");
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(ManagerPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.Task1();
    }

    public void CallOffline()
    {
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(OfflinePreb);
		cloneObj.transform.SetParent(transform, false);
		// Clears AndroidTouch's IsCanControol flag while the offline panel opens. This method does
		// not set it back, and it plays no sound.
		AndroidTouch.Instance.IsCanControol = false;
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

	//后召唤角色UI
	public void CallCreateRole()
	{
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(CreateRole);
		cloneObj.transform.SetParent(transform, false);
		// Clears the same AndroidTouch flag as CallOffline, but this path skips both Task1 and the
		// sound.
		AndroidTouch.Instance.IsCanControol = false;
		cloneObj.transform.SetParent(transform, false);
	}

	public void CallOffice()
	{
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(OfficePreb);
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
        Sound.Instance.PlayAudioByName("2");
    }

    public void CallStastistics()
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(StastisticsPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.Task1();
        Sound.Instance.PlayAudioByName("2");
    }

    public void CallNewCity()
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(NewCityPreb);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.Task1();
        // When Teach status is exactly 44, the open UI_Teach dialog is closed once the new-city
        // panel has been created.
        if (Teach.Instance.CurTeachStatus == 44) UI_Teach.Instance.Close();
        Sound.Instance.PlayAudioByName("2");
    }

    public void CallParking()
	{
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(ParkingPreb);
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
        Sound.Instance.PlayAudioByName("2");
    }

    public void CallQuick_checkOut()
    {
		// Opens the quick checkout panel without playing a sound, unlike its neighbouring Call
		// methods.
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(Quick_CheckOutPreb);
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallSettings()
	{
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(SettingsPreb);
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
	}

    public void CallTask()
    {
		Sound.Instance.PlayAudioByName("2");
		transform.parent = AddUI.instance.Canvas;
		transform.localScale = Vector3.one;
		cloneObj = Instantiate(TaskPreb);
		cloneObj.transform.SetParent(transform, false);
		UI_MainMenu.Instance.Task1();
    }

    public void CallVIP(IEnumerator cancle, IEnumerator ok)
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;
        cloneObj = Instantiate(VIPPreb);
        // The two enumerators are handed to UI_VIP through GetBackCall before the panel is
        // parented. Running them is left to UI_VIP.
        cloneObj.GetComponent<UI_VIP>().GetBackCall(cancle, ok);
        cloneObj.transform.SetParent(transform, false);
        UI_MainMenu.Instance.Task1();
        Sound.Instance.PlayAudioByName("2");
    }

    public void CallArea(int id)
    {
        // Task1 runs even when no panel opens. The area panel only appears once Teach status is 8
        // or more.
        UI_MainMenu.Instance.Task1();
        if(Teach.Instance.CurTeachStatus>=8)
        {
            transform.parent = AddUI.instance.Canvas;
            transform.localScale = Vector3.one;
            cloneObj = Instantiate(AreaPreb);
            cloneObj.transform.SetParent(transform, false);
            // UI_Area ids are one-based: CallArea(0) sets id 1, and CallArea(10) sets 11. The id
            // is assigned before init() is called.
            cloneObj.GetComponent<UI_Area>().id = id + 1;
            cloneObj.GetComponent<UI_Area>().init();
            Sound.Instance.PlayAudioByName("2");
            // At exactly status 8, the first shop model's child "silengzhui" is hidden. Then
            // status 8 is set, the Teach dialog is closed and status 9 is set, in that order.
            if (Teach.Instance.CurTeachStatus == 8)
            {
                MarketManager.Instance.ShopList[0].GetComponent<Shop>().ShopModel.transform.Find("silengzhui").gameObject.SetActive(false);
                Teach.Instance.SetStatus(8, 1);
                UI_Teach.Instance.Close();
                Teach.Instance.SetStatus(9, 1);
            }
        }
	}

    public void CallTeach(int step)
    {
        transform.parent = AddUI.instance.Canvas;
        transform.localScale = Vector3.one;

        cloneObj = Instantiate(TeachPreb);
        cloneObj.transform.SetParent(transform, false);
        // ShowDialog receives the step unchanged on the new instance, and Task1 follows. No sound
        // is played.
        cloneObj.GetComponent<UI_Teach>().ShowDialog(step);
        UI_MainMenu.Instance.Task1();
    }

    public void CallLoad()
    {
        transform.parent = AddUI.instance.Canvas;
        // The loading screen also resets this manager to the canvas origin. Like CallMainMenu, it
        // skips the sound and Task1.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        cloneObj = Instantiate(LoadPreb);
        cloneObj.transform.SetParent(transform, false);
        // Scale is set to one again after the non-world-preserving SetParent.
        cloneObj.transform.localScale = Vector3.one;
    }
}
