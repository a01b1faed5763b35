/*
 * Builds the playable scene as a singleton and rebuilds it when the player upgrades. Awake loads
 * saved data and instantiates the market, street and parking prefabs chosen by level numbers. It
 * then creates one Shop object per shop under "ShopArea" and starts the UI, tutorial, family, VIP
 * car and truck systems. Each upgrade path (addShop with updateMarket, updateParking, updateCity)
 * destroys and reinstantiates prefabs and toggles numbered child objects found by path. It also
 * has customers save or recompute their positions, and rescans navigation. GameData keeps market
 * and street levels 0-based while child and prefab names are 1-based, hence the "+ 1" throughout,
 * and parking grade is used as-is but capped at 9 (8 for crossings).
 */
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

using UnityEngine.AI;
/// <summary>
/// Instance is only valid after this component's Awake has run, because that is where the static
/// field is assigned.
/// </summary>
public class MarketManager : MonoBehaviour
{
    /**
     * 超市最大个数
     */
    public int MARKET_MAX = 11;

    ///**
    // * 市街最大等级
    // */
    private int STREETLV_MAX = 18;

    /**
     * 停车场最大等级
     */
    private int PARKINGLV_MAX = 19;

    /**
     * 当前处理的商店
     */
    private int curShop = 1;

    /**
     * 商店个数
     */
    private int shopNum = 1;

    /**
     * 是否全屏操作
     **/
    private int isFullScreen;

    /**
     * 新范围 要适配的 宽度
     */
    private int fixScreenWidth = 640;

    /// <summary>
    /// Set by TurnReSolution to the reference height 1136 scaled to the actual screen width,
    /// keeping the 640x1136 proportion.
    /// </summary>
    public int FixScreenHeigit
    {
        get { return fixScreenHeigit; }
        set { fixScreenHeigit = value; }
    }
    /// <summary>
    /// Together with screenWidth and screenHeight this starts at the 640x1136 reference size. Only
    /// fixScreenHeigit is changed later, by TurnReSolution.
    /// </summary>
    private int fixScreenHeigit = 1136;
    /// <summary>
    /// screenWidth and screenHeight are never reassigned in this class. TurnReSolution uses them
    /// only as the reference ratio.
    /// </summary>
    private int screenWidth = 640;
    public int IsStartEvent
    {
        get { return isStartEvent; }
        set { isStartEvent = value; }
    }
    private int screenHeight = 1136;
    /**
     * 是不是开始 抢光弹框
     */
    private int isStartEvent;

    /**
     * 是不是开始新城市 引导
     */
    private int isStartNewCityTeach;
    public int IsStartNewCityTeach
    {
        get { return isStartNewCityTeach; }
        set { isStartNewCityTeach = value; }
    }

    /// <summary>
    /// Assigned in Awake; if several MarketManager objects awoke, the last one would win.
    /// </summary>
    private static MarketManager instance;

    /**
     * 顾客的数量: 
     */
    private List<GameObject> customerNum = new List<GameObject>();
    // 等待时间
    private float waitTime = 0;

    /// <summary>
    /// One GameObject per shop, kept in creation order so that list index equals the shop's
    /// ShopType. updateShopLv and addShopSalesperson index into it with a shop id, and setShopPos
    /// assumes it holds at least ShopNum entries.
    /// </summary>
    private List<GameObject> _shopList = new List<GameObject>();
    public List<GameObject> ShopList
    {
        get { return _shopList; }
        set { _shopList = value; }
    }

    // *市街最大等级
    public int STREETLV_MAX1
    {
        get { return STREETLV_MAX; }
        set { STREETLV_MAX = value; }
    }

    public GameObject Market
    {
        get { return market; }
        set { market = value; }
    }

    public GameObject Plane
    {
        get { return plane; }
        set { plane = value; }
    }

    public NavMeshSurface PlaneN
    {
        get { return planeN; }
        set { planeN = value; }
    }

    public GameObject ReadyInMarketPos
    {
        get
        { return readyInMarketPos; }
        set { readyInMarketPos = value; }
    }

    public NavMeshSurface ParkN
    {
        get { return parkN; }
        set { parkN = value; }
    }

    public GameObject ParkPlane
    {
        get { return parkPlane; }
        set { parkPlane = value; }
    }
    public GameObject ReadyOutMarketPos
    {
        get { return readyOutMarketPos; }
        set { readyOutMarketPos = value; }
    }

    public int ShopNum
    {
        get { return shopNum; }
        set { shopNum = value; }
    }



    public GameObject ShopArea
    {
        get { return shopArea; }
        set { shopArea = value; }
    }

    public GameObject ReadyGoCheck
    {
        get { return readyGoCheck; }
        set { readyGoCheck = value; }
    }

    public int CurShop
    {
        get { return curShop; }
        set { curShop = value; }
    }

    /// <summary>
    /// Cleared when moving to a new city; MarketCustomerNum reports its Count.
    /// </summary>
    public List<GameObject> CustomerNum
    {
        get { return customerNum; }
        set { customerNum = value; }
    }

    public GameObject Parking
    {
        get { return parking; }
        set { parking = value; }
    }

    /// <summary>
    /// Countdown in seconds that Update decreases and clamps at zero. It is set to 1.5 after a shop
    /// or parking upgrade and to 10 after adding a shop.
    /// </summary>
    public float WaitTime
    {
        get
        {
            return waitTime;

        }
        set
        {
            waitTime = value;
        }
    }

    public Transform EffectManager
    {
        get
        { return effectManager; }
        set { effectManager = value; }
    }

    /**
     * 停车场最大等级
     */
    public int PARKINGLV_MAX1
    {
        get
        { return PARKINGLV_MAX; }
        set { PARKINGLV_MAX = value; }
    }
    /// <summary>
    /// Awake sets 2, or 1 when a tall screen triggers TurnReSolution; LateUpdate puts it back to 2
    /// once the resolution pass has run.
    /// </summary>
    public int IsFullScreen
    {
        get { return isFullScreen; }
        set { isFullScreen = value; }
    }

    public Transform ButtonFlashAll
    {
        get { return buttonFlashAll; }
        set { buttonFlashAll = value; }
    }

    public static MarketManager Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// Must be assigned with a NavMeshSurface component, as must parkPlane, because Awake reads
    /// both components before anything else.
    /// </summary>
    public GameObject plane;

    public GameObject parkPlane;

    private NavMeshSurface planeN;

    private NavMeshSurface parkN;
    /**
     * @超市
     */
    private GameObject market;

    /**
    * @达到市场的位置
    */
    public GameObject readyInMarketPos;

    /**
    * @离开市场
    */
    public GameObject readyOutMarketPos;

    /**
    *  @等待出库点
    */
    public GameObject readyGoCheck;

    /**
     * @市街
     */
    private GameObject street;

    /**
    * @停车场
    */
    private GameObject parking;

    /**
     * * @全局ButtonFlash特效
     */
    private Transform buttonFlashAll;

    /**
     商店区域
     */
    private GameObject shopArea;

    /// <summary>
    /// Enabled in Awake and again in updateCity.
    /// </summary>
    public GameObject plantAndBrige;


    //超市 位置 lv1
    public GameObject[] marekLv1ShopPos;
    //超市 位置 lv2
    public GameObject[] marekLv2ShopPos;
    //超市 位置 lv3
    public GameObject[] marekLv3ShopPos;
    //超市 位置 lv4
    public GameObject[] marekLv4ShopPos;
    //超市 位置 lv5
    public GameObject[] marekLv5ShopPos;
    //超市 位置 lv6
    public GameObject[] marekLv6ShopPos;
    //超市 位置 lv7
    public GameObject[] marekLv7ShopPos;
    //超市 位置 lv8
    public GameObject[] marekLv8ShopPos;

    //超市 位置 lv9
    public GameObject[] marekLv9ShopPos;
    //超市 位置 lv10
    public GameObject[] marekLv10ShopPos;
    //超市 位置 lv11
    public GameObject[] marekLv11ShopPos;

    // 收款员的位置
    public GameObject[] checkerPos;

    // 特效管理器
    public Transform effectManager;

    public Transform Ani;


    public GameObject boy;

    public GameObject girl;

    /// <summary>
    /// Order matters here. The NavMeshSurface references are fetched before CreateShop because
    /// InitShop builds PlaneN. Saved data is loaded before any level number is read to pick prefabs
    /// and child paths.
    /// </summary>
    void Awake()
    {
        instance = this;

        PlaneN = Plane.GetComponent<NavMeshSurface>();
        ParkN = ParkPlane.GetComponent<NavMeshSurface>();

        // In video-recording test mode the save files are not loaded; top grades are set instead.
        if (GameData.Instance.VideoRecordingTest)
        {
            GameData.instance.SetGradeTop();
        }
        else
        {
            GameData.Instance.LoadParkingInfo();
            GameData.Instance.LoadShopManagerInfo();
            // 读数据
            GameData.Instance.LoadMarketManager();
            GameData.Instance.LoadTeachStatus();

        }

        // CurMarketlv is 0-based while prefab names are 1-based, so level 0 loads "market_lvl_1".
        GameObject tempObj = (GameObject)Resources.Load("Prefabs/market/market_lvl_" + (GameData.Instance.CurMarketlv + 1));
        Market = Instantiate(tempObj);

        Market.transform.parent = transform;


        // 引导判断
        bool createShop = false;
        // Picks the tutorial status: 49 in test mode, otherwise the saved step.
        if (GameData.Instance.VideoRecordingTest)
        {
            Teach.Instance.CurTeachStatus = 49;
        }
        else
        {
            Teach.Instance.CurTeachStatus = GameData.Instance.CurTeachStep;

        }
        // Any nonzero status other than 49 is forced to 40, for example a saved 12 becomes 40.
        // createShop ends up true for every nonzero status and false only for 0, which starts the
        // tutorial below. CreateShop itself runs either way; the flag only gates the spawning and
        // popups further down.
        if (Teach.Instance.CurTeachStatus > 0 && Teach.Instance.CurTeachStatus != 49)
        {
            Teach.Instance.CurTeachStatus = 40;
            createShop = true;
        }
        else if (Teach.Instance.CurTeachStatus == 49)
        {
            createShop = true;
        }


        // Shows the office marker for the current market level, again 1-based (level 0 shows child
        // "1").
        transform.Find("OfficePos/" + (GameData.Instance.CurMarketlv + 1)).gameObject.SetActive(true);

        // Street prefab numbers are zero-padded to two digits: CurStreetLv 0 gives
        // "street_lvl_01", 8 gives "09", 9 gives "10".
        GameObject tempObj1 = (GameObject)Resources.Load("Prefabs/street/street_lvl_" + (GameData.Instance.CurStreetLv + 1 < 10 ? "0" : "") + (GameData.Instance.CurStreetLv + 1));
        street = Instantiate(tempObj1);
        street.transform.parent = transform;



        // Parking grade is already 1-based and capped at 9, so grade 12 loads "parking_lvl_9".
        GameObject tempObj2 = (GameObject)Resources.Load("Prefabs/parking/parking_lvl_" + (ParkingData.parkingData.currentGrade >= 9 ? 9 : ParkingData.parkingData.currentGrade));

        Parking = Instantiate(tempObj2);

        Parking.transform.parent = transform;

        // Switches crossings and parking cards to match the loaded grade; it does nothing at grade
        // 1.
        SetParking();

        plantAndBrige.gameObject.SetActive(true);
        // 加载商店
        CreateShop();

        //加载UI
        UICalledManager.Instance.CallMainMenu();

        // 背景音乐
        GameData.Instance.LoadMusicAndSound();
        // 播放背景音乐
        Sound.Instance.PlayMusicByName("open");

        GameData.Instance.LoadFamilyManagerInfo();
        GameData.Instance.LoadBusManagerInfo();

        // Scans the A* graphs only after the market, street, parking and shops all exist.
        UpdateNavMesh();

        // A fresh game starts the first tutorial step and blocks touch input until the tutorial
        // releases it.
        if (Teach.Instance.CurTeachStatus == 0)
        {
            Teach.Instance.SetStatus(0, 1);

            AndroidTouch.Instance.IsCanControol = false;
        }
        IsFullScreen = 2;
        // Tall screens get a one-time layout pass. 1080x2160 has ratio 2.0 and qualifies, while
        // 1080x1920 at about 1.78 does not. TurnReSolution only sets a flag that LateUpdate acts
        // on.
        if ((float)Screen.height / (float)Screen.width >= 1.9)
        {
            GameData.Instance.FixWidht = Screen.width;
            IsFullScreen = 1;
            TurnReSolution();
        }




        FullScreenMaskManager.Instance.Hide();
        // For a player past the tutorial start, this starts the traffic spawners and unlocks touch
        // input.
        if (createShop)
        {

            FamilyManager.Instance.CreatorFamily();
            VipCarManager.Instance.VipCarGo();
            TruckManager.Instance.AddTruckRepeat();

            AndroidTouch.Instance.IsCanControol = true;

            // Skips the start-up popups in exactly the case where Update will next switch the
            // tutorial to the new-city step 41 (cash at least 2,000,000,000 with status 40).
            if (!(GameData.Instance.Cash >= 2000000000 && Teach.Instance.CurTeachStatus == 40))
            {

                // launch equal to 0 opens the create-role dialog; any other value opens the
                // offline dialog.
                if (GameData.instance.launch == 0)
                {
                    UICalledManager.instance.CallCreateRole();
                }
                else
                {
                    UICalledManager.instance.CallOffline();
                }

                // 刚开始游戏 抢光
                UI_MainMenu.Instance.StartEvent();


                if (GameData.Instance.FirstOpenAd == 1)
                {
                    UI_MainMenu.Instance.StartEvent4();
                }
            }
        }


        /**
        *  * @容错机制
        */
        GetShopQueueLenALL();
    }

    /// <summary>
    /// Lazily creates a holder under the parent of AddUI's object and moves it to last sibling so
    /// its children draw above earlier UI siblings. It then hides, but does not destroy, every
    /// child.
    /// </summary>
    public void ClearButtonFlush()
    {
        if (Instance.ButtonFlashAll == null)
        {
            GameObject go = new GameObject();
            go.transform.SetParent(AddUI.instance.transform.parent.transform);
            go.transform.SetAsLastSibling();
            Instance.ButtonFlashAll = go.transform;
        }
        int childCount = ButtonFlashAll.childCount;
        for (int i = 0; i < childCount; i++)
        {
            ButtonFlashAll.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Static one-shot flag: TurnReSolution sets it and the next LateUpdate consumes and clears it.
    /// </summary>
    public static bool turnResolution;
    /// <summary>
    /// Integer math with multiplication before division keeps precision. A 1080-wide screen gives
    /// 1136 * 1080 / 640 = 1917.
    /// </summary>
    public void TurnReSolution()
    {
        turnResolution = true;

        fixScreenWidth = Screen.width;

        FixScreenHeigit = screenHeight * fixScreenWidth / screenWidth;
    }

    /// <summary>
    /// Runs the resolution pass once per flag. It repositions main-menu and mask UI and schedules
    /// DelayStartEvent one second later.
    /// </summary>
    void LateUpdate()
    {
        if (turnResolution)
        {
            IsFullScreen = 2;
            UI_MainMenu.Instance.FixPos();

            FullScreenMaskManager.Instance.FixPos();

            if (GameData.Instance.FirstOpenAd == 1)
            {
                UI_MainMenu.Instance.StartEvent4();
            }

            // Invoke looks the method up by name, so renaming DelayStartEvent silently stops this
            // call; the same holds for the UpdateNavMesh and UpdateParkingNavMesh invokes.
            Invoke("DelayStartEvent", 1);


            turnResolution = false;
        }
    }

    /// <summary>
    /// Re-places and restarts the start event only when the tutorial status is 49.
    /// </summary>
    public void DelayStartEvent()
    {
        if (Teach.Instance.CurTeachStatus == 49)
        {
            UI_MainMenu.Instance.FixEventPos();
            UI_MainMenu.Instance.StartEvent();
        }
    }



    /// <summary>
    /// Needs at least one shop in ShopList; hands shop 0's model transform to
    /// AndroidTouch.SetTransform.
    /// </summary>
    public void FindShop0()
    {
        Debug.Log("=====SetTransform1111");
        AndroidTouch.Instance.SetTransform(Instance.ShopList[0].GetComponent<Shop>().ShopModel.transform);
    }

    public void ShowNextDialog()
    {
        UICalledManager.Instance.CallTeach(Teach.Instance.CurTeachStatus);
    }
    /**
     * 显示所有的顾客
     */
    public int MarketCustomerNum()
    {
        return CustomerNum.Count;
    }


    /// <summary>
    /// Returns a new array holding the same position objects as the inspector array for the current
    /// ShopNum (1 to 11). Callers may reorder it without touching the serialized arrays. Any other
    /// ShopNum yields a one-element array containing null.
    /// </summary>
    public GameObject[] shopPosChange()
    {
        GameObject[] tempRe = new GameObject[1];
        switch (ShopNum)
        {
            case 1:
                tempRe = new GameObject[marekLv1ShopPos.Length];
                for (int i = 0; i < marekLv1ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv1ShopPos[i];
                }
                break;
            case 2:
                tempRe = new GameObject[marekLv2ShopPos.Length];
                for (int i = 0; i < marekLv2ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv2ShopPos[i];
                }
                break;
            case 3:
                tempRe = new GameObject[marekLv3ShopPos.Length];
                for (int i = 0; i < marekLv3ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv3ShopPos[i];
                }
                break;
            case 4:
                tempRe = new GameObject[marekLv4ShopPos.Length];

                for (int i = 0; i < marekLv4ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv4ShopPos[i];
                }
                break;
            case 5:
                tempRe = new GameObject[marekLv5ShopPos.Length];
                for (int i = 0; i < marekLv5ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv5ShopPos[i];
                }
                break;
            case 6:
                tempRe = new GameObject[marekLv6ShopPos.Length];
                for (int i = 0; i < marekLv6ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv6ShopPos[i];
                }
                break;
            case 7:
                tempRe = new GameObject[marekLv7ShopPos.Length];
                for (int i = 0; i < marekLv7ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv7ShopPos[i];
                }
                break;
            case 8:
                tempRe = new GameObject[marekLv8ShopPos.Length];
                for (int i = 0; i < marekLv8ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv8ShopPos[i];
                }
                break;
            case 9:
                tempRe = new GameObject[marekLv9ShopPos.Length];
                for (int i = 0; i < marekLv9ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv9ShopPos[i];
                }
                break;
            case 10:
                tempRe = new GameObject[marekLv10ShopPos.Length];
                for (int i = 0; i < marekLv10ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv10ShopPos[i];
                }
                break;
            case 11:
                tempRe = new GameObject[marekLv11ShopPos.Length];
                for (int i = 0; i < marekLv11ShopPos.Length; i++)
                {
                    tempRe[i] = marekLv11ShopPos[i];
                }
                break;

        }

        return tempRe;
    }

    /// <summary>
    /// Each shop clears its own state before the list is emptied. The children are then destroyed
    /// by index; Unity defers Destroy to the end of the frame, so childCount and GetChild(i) stay
    /// stable during the loop.
    /// </summary>
    public void DestroyShop()
    {
        for (int i = 0; i < ShopList.Count; i++)
        {
            ShopList[i].GetComponent<Shop>().AllClear();
        }

        ShopList.Clear();


        // 销毁商店
        int tempLen = ShopArea.transform.childCount;
        for (int i = 0; i < tempLen; i++)
        {
            Destroy(ShopArea.transform.GetChild(i).gameObject);
        }

    }

    /**
     * 创建商店
     */
    public void CreateShop()
    {
        InitShop();
    }

    /**
     * 创建商店
     */
    public void ReCreateShop()
    {
        ReInitShop();
    }

    /// <summary>
    /// Like InitShop, but calls Creator instead of Read and ignores test mode. It appends to
    /// ShopList, so existing entries have to be removed first, as updateCity does with DestroyShop
    /// before CreateShop.
    /// </summary>
    public void ReInitShop()
    {


        // 商店主目录
        ShopArea = transform.transform.Find("ShopArea").gameObject;

        ShopArea.transform.parent = transform;

        for (int i = 0; i < ShopNum; i++)
        {
            GameObject gameObject = new GameObject();
            gameObject.name = "shop_" + i;

            // 获得商店的 数据
            Shop shop = gameObject.AddComponent<Shop>();
            // Assigning the loop index keeps ShopType equal to the ShopList index.
            shop.ShopType = i;

            shop.InitShop();

            shop.Creator();
            shop.transform.parent = ShopArea.transform;

            ShopList.Add(gameObject);
        }



        PlaneN.BuildNavMesh();
    }

    /**
     * 创建商店
     */
    public void InitShop()
    {


        // 商店主目录
        ShopArea = transform.transform.Find("ShopArea").gameObject;

        ShopArea.transform.parent = transform;

        for (int i = 0; i < ShopNum; i++)
        {
            GameObject gameObject = new GameObject();
            gameObject.name = "shop_" + i;

            // 获得商店的 数据
            Shop shop = gameObject.AddComponent<Shop>();
            shop.ShopType = i;

            shop.InitShop();


            // Test mode sets level 18 and 5 salespeople before Read is called.
            if (GameData.Instance.VideoRecordingTest)
            {
                shop.Lv = 18;
                shop.SalespersonNum = 5;
            }


            shop.Read();

            shop.transform.parent = ShopArea.transform;

            ShopList.Add(gameObject);
        }
        // The navmesh is built once, after every shop has been parented under ShopArea.
        PlaneN.BuildNavMesh();
    }

    /// <summary>
    /// Walks the first ShopNum entries, so ShopList must already contain the newest shop.
    /// </summary>
    public void setShopPos()
    {
        // 设定位置
        for (int i = 0; i < ShopNum; i++)
        {
            ShopList[i].GetComponent<Shop>().SetPos();
            ShopList[i].GetComponent<Shop>().UpdateEffPosition();
        }
    }

    // 是否显示 商店的气泡
    public void ShowOfficeInfo(int id)
    {
        // id is 0-based: id 0 toggles "OfficePos/1/gantanhao".
        Instance.transform.Find("OfficePos/" + (1 + id) + "/gantanhao").gameObject.SetActive(true);
    }

    public void HideOfficeInfo(int id)
    {
        Instance.transform.Find("OfficePos/" + (1 + id) + "/gantanhao").gameObject.SetActive(false);
    }

    /// <summary>
    /// Expects children "OfficePos/1" through "OfficePos/11"; Transform.Find returns null for a
    /// missing path and the .gameObject access then throws.
    /// </summary>
    public void HideOfficeInfoAll()
    {
        for (int i = 0; i < MARKET_MAX; i++)
        {

            Instance.transform.Find("OfficePos/" + (1 + i) + "/gantanhao").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Expects ShopNum to be incremented already, as addShop does. Going from 3 to 4 shops creates
    /// "shop_3" with ShopType 3, matching its list index. It does not rebuild any navmesh itself.
    /// </summary>
    public void addNewShop()
    {
        GameObject gameObject = new GameObject();
        gameObject.name = "shop_" + (ShopNum - 1);

        // 获得商店的 数据
        Shop shop = gameObject.AddComponent<Shop>();
        shop.ShopType = ShopNum - 1;

        shop.InitShop();
        shop.Creator();

        shop.StartAddEff();
        shop.transform.parent = ShopArea.transform;

        ShopList.Add(gameObject);
    }


    // Update is called once per frame
    void Update()
    {
        // 当等待时间不为0的时候
        if (WaitTime > 0)
        {
            // At 60 frames per second a value of 1.5 reaches zero after about 90 frames; the clamp
            // keeps it from going negative.
            WaitTime -= Time.deltaTime;

            if (WaitTime <= 0)
            {
                WaitTime = 0;
            }
        }
        GameData.Instance.ExpressCheckoutCountDownMothD();
        GameData.Instance.FastTrackCashierCountDownMothD();
        // Status 34 with cash of at least 10000 advances the tutorial to 35 and locks input.
        // Changing the status keeps this from firing again.
        if (GameData.Instance.Cash >= 10000 && Teach.Instance.CurTeachStatus == 34)
        {
            Teach.Instance.SetStatus(35, 1);
            AndroidTouch.Instance.IsCanControol = false;
        }
        // Reaching 2,000,000,000 cash at status 40 stops running events, flags the new-city
        // tutorial and moves to status 41.
        if (GameData.Instance.Cash >= 2000000000 && Teach.Instance.CurTeachStatus == 40)
        {
            UI_MainMenu.Instance.StopAllEvent();
            IsStartNewCityTeach = 1;

            Teach.Instance.SetStatus(41, 1);
            AndroidTouch.Instance.IsCanControol = false;
        }
        // Unity reports the Android back button as Escape, so this routes back presses to the SDK
        // exit.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SDKManager.Instance.SDKExit();
        }

    }

    /// <summary>
    /// id is a ShopList index; the 1.5 second wait starts after the shop's level update.
    /// </summary>
    public void updateShopLv(int id)
    {
        ShopList[id].GetComponent<Shop>().UpdateLv();
        WaitTime = 1.5f;

    }

    /// <summary>
    /// Defers the A* scan through a named Invoke with a negligible delay instead of scanning inside
    /// this call.
    /// </summary>
    public void FlashMap()
    {
        Invoke("UpdateNavMesh", 0.00000000000000000000000005f);

    }

    /// <summary>
    /// Adding a shop also raises the market one level, so ShopNum n pairs with CurMarketlv n - 1 (1
    /// shop at level 0). The order is increment the count, create the shop, reposition every shop,
    /// swap the market prefab, then start a 10-second wait. At MARKET_MAX nothing changes.
    /// </summary>
    public void addShop()
    {
        // 人满为患了
        if (ShopNum == MARKET_MAX)
        {
            return;
        }
        ShopNum++;
        addNewShop();

        setShopPos();


        updateMarket();

        WaitTime = 10;
    }
    /// <summary>
    /// Rescans the active A* pathfinding graphs so agents use the current geometry.
    /// </summary>
    public void UpdateNavMesh()
    {
        AstarPath.active.Scan();
    }

    /// <summary>
    /// Stops at the last level, CurMarketlv 10. Otherwise the old level's office and choice-point
    /// children are hidden before the increment and the new ones shown after it. From level 2 this
    /// hides "3", moves to level 3, shows "4" and loads "market_lvl_4".
    /// </summary>
    public void updateMarket()
    {
        if (GameData.Instance.CurMarketlv == MARKET_MAX - 1)
        {
            return;
        }

        // 把前一个超市 销毁
        Destroy(Market);

        // 修改超市的位置

        Transform tempOffpos = transform.Find("OfficePos");
        tempOffpos.Find((GameData.Instance.CurMarketlv + 1) + "").gameObject.SetActive(false);

        Transform tempPos = transform.Find("ChoicePoint");
        tempPos.Find((GameData.Instance.CurMarketlv + 1) + "").gameObject.SetActive(false);

        // 增加最大的 等级
        GameData.Instance.CurMarketlv++;

        // 激活现在的 ChoicePoint
        tempPos.Find((GameData.Instance.CurMarketlv + 1) + "").gameObject.SetActive(true);
        tempOffpos.Find((GameData.Instance.CurMarketlv + 1) + "").gameObject.SetActive(true);





        GameObject tempObj = (GameObject)Resources.Load("Prefabs/market/market_lvl_" + (GameData.Instance.CurMarketlv + 1));
        Market = Instantiate(tempObj);
        Market.transform.parent = transform;


        // 先处理安检口的人物
        List<GameObject> tempCheck = CheckerManager.Instance.Checkers;
        for (int i = 0; i < tempCheck.Count; i++)
        {
            if (tempCheck[i] == null)
            {
                continue;
            }
            List<Customer> tempcheckeQueue = tempCheck[i].GetComponent<Checker>().CheckerQueue;
            for (int j = 0; j < tempcheckeQueue.Count; j++)
            {
                if (tempcheckeQueue[j] != null)
                {
                    tempcheckeQueue[j].GetComponent<Customer>().SavePosition();
                }
            }
        }


        // 购物人流
        for (int i = 0; i < ShopList.Count; i++)
        {

            //////队列序列
            List<List<Customer>> tempCustomerQueue = Instance.ShopList[i].GetComponent<Shop>().SalequeueQueueAll;

            // A shop customer in a queue recomputes its queue position; one not queueing
            // recomputes its path. Afterwards each current customer of the shop is reset by index.
            for (int count = 0; count < tempCustomerQueue.Count; count++)
            {

                List<Customer> tempA = tempCustomerQueue[count];
                for (int j = 0; j < tempA.Count; j++)
                {
                    if (tempA[j] != null)
                    {
                        if (tempA[j].Queueing)
                        {
                            tempA[j].UpdateMarketQueuePosition();
                        }
                        else
                        {
                            tempA[j].UpdatePath();
                        }
                    }
                }
            }

            List<Customer> tempA1 = Instance.ShopList[i].GetComponent<Shop>().CurCustomer;

            // 更新 每个人的位置
            for (int j = 0; j < tempA1.Count; j++)
            {
                Instance.ShopList[i].GetComponent<Shop>().CurCustomerResetPos(j);
            }
        }

        // 通知家庭出客人

        for (int i = FamilyManager.Instance.FamilyList.Count - 1; i >= 0; i--)
        {

            for (int j = 0; j < FamilyManager.Instance.FamilyList[i].GetComponent<Family>().Customers.Length; j++)
            {
                FamilyManager.Instance.FamilyList[i].GetComponent<Family>().Customers[j].GetComponent<Customer>().UpdateShopOrder();
            }
        }

        // 通知 飞机客人
        for (int i = BusManager.Instance.CustomerList.Count - 1; i >= 0; i--)
        {
            BusManager.Instance.CustomerList[i].UpdateShopOrder();
        }
        // Family parking, remaining-count display and queues are refreshed, then all game data is
        // written.
        FamilyManager.Instance.updateParking();
        FamilyManager.Instance.FixRemainShow();
        FamilyManager.Instance.UpdataQueue();

        GameData.Instance.WriteAll();

    }

    /**
     *  获取人流总量（包括现在没有进行购物的人员） 目前是用来判断 动态调整人流量过大的问题
     */
    public int GetShopQueueLenMAXALL()
    {
        int count = 0;

        for (int i = 0; i < ShopList.Count; i++)
        {
            count += Instance.ShopList[i].GetComponent<Shop>().QueueLen;
        }

        return count;
    }

    /**
     *  获取现在正在购物里的 的人员 有几个
     */
    public int GetShopQueueLenALL()
    {
        int count = 0;

        for (int i = 0; i < ShopList.Count; i++)
        {
            //////队列序
            List<List<Customer>> tempC = Instance.ShopList[i].GetComponent<Shop>().SalequeueQueueAll;

            int childAll = tempC.Count;
            int len = Instance.ShopList[i].GetComponent<Shop>().QueueLen;
            for (int index = 0; index < childAll; index++)
            {
                for (int j = 0; j < len; j++)
                {
                    if (tempC[index][j] != null)
                    {
                        count++;
                    }
                }
            }
        }

        return count;
    }

    /**
     * 增加商店收银员
     */
    public void addShopSalesperson(int shopID)
    {
        // Holds salesperson position markers arranged as "<ShopType + 1>/<Lv>".
        GameObject first = Instance.transform.Find("ShopPosData/SalespersonPos").gameObject;

        // Nothing is spawned once SalespersonNum reaches SalespersonNum_max, but the shop data is
        // still saved at the end.
        if (ShopList[shopID].GetComponent<Shop>().SalespersonNum < ShopList[shopID].GetComponent<Shop>().SalespersonNum_max)
        {
            ShopList[shopID].GetComponent<Shop>().SalespersonNum++;
            GameObject tempObj = (GameObject)Resources.Load("Prefabs/people/Salesperson");


            GameObject tempObj1 = Instantiate(tempObj);
            tempObj1.transform.parent = ShopList[shopID].GetComponent<Shop>().ShopModel.transform;

            // 不同级别的 ShopPos 是不一样的

            tempObj1.transform.localPosition = Vector3.zero;
            Vector3 temp = tempObj1.transform.localPosition;


            // Order comes from the already incremented count, so the first salesperson gets Order
            // 0 and PosOffset[0].
            tempObj1.GetComponent<Salesperson>().Order = ShopList[shopID].GetComponent<Shop>().SalespersonNum - 1;

            tempObj1.GetComponent<Salesperson>().ShopOrder = ShopList[shopID].GetComponent<Shop>().ShopType;

            GameObject temp1 = first.transform.Find((ShopList[shopID].GetComponent<Shop>().ShopType + 1) + "/" + ShopList[shopID].GetComponent<Shop>().Lv).gameObject;

            // The marker's world position plus a per-salesperson offset is written as
            // localPosition under ShopModel. The offset goes along z for shopID 5 and along x for
            // every other shop.
            temp = temp + temp1.transform.position;

            if (shopID == 5)
            {
                temp.z += GameData.Instance.PosOffset[ShopList[shopID].GetComponent<Shop>().SalespersonNum - 1];
            }
            else
            {
                temp.x += GameData.Instance.PosOffset[ShopList[shopID].GetComponent<Shop>().SalespersonNum - 1];
            }
            tempObj1.transform.localPosition = temp;


            tempObj1.GetComponent<Salesperson>().init();
            ShopList[shopID].GetComponent<Shop>().Salesperson.Add(tempObj1);

            //分配队列
            ShopList[shopID].GetComponent<Shop>().ChoiceQueueList();
        }

        GameData.Instance.WriteShopManagerInfo();
    }


    /// <summary>
    /// index is 0-based. Morethan48 selects group 9; otherwise the grade is capped at 8. Grade 12
    /// with index 2 gives "OutPedestrianCrossing/8/pos3".
    /// </summary>
    public GameObject OutPedestrianCrossing(int index, bool Morethan48)
    {
        if (Morethan48)
        {
            return transform.Find("OutPedestrianCrossing/" + 9 + "/pos" + (index + 1)).gameObject;
        }
        else
        {
            return transform.Find("OutPedestrianCrossing/" + (ParkingData.parkingData.currentGrade > 8 ? 8 : ParkingData.parkingData.currentGrade) + "/pos" + (index + 1)).gameObject;
        }
    }

    /// <summary>
    /// Same lookup as OutPedestrianCrossing. In the grade branch a missing "pos&lt;index+1&gt;"
    /// falls back to "pos1" of the same group; the Morethan48 branch has no fallback.
    /// </summary>
    public GameObject PedestrianCrossing(int index, bool Morethan48)
    {
        if (Morethan48)
        {
            return transform.Find("PedestrianCrossing/" + 9 + "/pos" + (index + 1)).gameObject;
        }
        else
        {
            Transform go = transform.Find("PedestrianCrossing/" + (ParkingData.parkingData.currentGrade > 8 ? 8 : ParkingData.parkingData.currentGrade) + "/pos" + (index + 1));
            if (go == null)
            {
                go = transform.Find("PedestrianCrossing/" + (ParkingData.parkingData.currentGrade > 8 ? 8 : ParkingData.parkingData.currentGrade) + "/pos1");
                return go.gameObject;
            }
            else
            {
                return go.gameObject;

            }
        }
    }

    /// <summary>
    /// Uses the 1-based market level group and 1-based point name: level 0, index 0 gives
    /// "ChoicePoint/1/pos1".
    /// </summary>
    public GameObject ChoicePoint(int index)
    {
        return transform.Find("ChoicePoint/" + (GameData.Instance.CurMarketlv + 1) + "/pos" + (index + 1)).gameObject;
    }

    /**
     * 设置停车场数据
     */
    public void SetParking()
    {
        // At grade 1 nothing is switched; the crossing and card objects stay as the scene has
        // them.
        if (ParkingData.parkingData.currentGrade == 1)
        {
            return;
        }
        //行人
        Transform tempFootPath = transform.Find("PedestrianCrossing");

        //行人1
        tempFootPath.Find("1").gameObject.SetActive(false);

        //停车卡
        Transform tempParkingCard = transform.Find("ParkingCard");

        // Every parking card is hidden first so that only the one for the current grade is shown
        // below.
        for (int i = 0; i < tempParkingCard.transform.childCount; i++)
        {
            tempParkingCard.transform.GetChild(i).gameObject.SetActive(false);
        }

        // 刷新顾客的位置
        for (int i = 0; i < ShopList.Count; i++)
        {
            //////队列序
            List<List<Customer>> tempCustomerQueueAll = Instance.ShopList[i].GetComponent<Shop>().SalequeueQueueAll;

            for (int count = 0; count < tempCustomerQueueAll.Count; count++)
            {
                List<Customer> tempA = tempCustomerQueueAll[count];
                for (int j = 0; j < tempA.Count; j++)
                {
                    if (tempA[j] != null)
                    {
                        tempA[j].GetComponent<Customer>().SavePosition();
                    }
                }
            }
        }

        List<GameObject> tempCheck = CheckerManager.Instance.Checkers;
        for (int i = 0; i < tempCheck.Count; i++)
        {
            if (tempCheck[i] == null)
            {
                continue;
            }
            List<Customer> tempcheckeQueue = tempCheck[i].GetComponent<Checker>().CheckerQueue;
            for (int j = 0; j < tempcheckeQueue.Count; j++)
            {
                if (tempcheckeQueue[j] != null)
                {
                    tempcheckeQueue[j].GetComponent<Customer>().SavePosition();
                }
            }
        }


        // 行人
        tempFootPath.Find(((ParkingData.parkingData.currentGrade >= 9 ? 9 : ParkingData.parkingData.currentGrade) + "")).gameObject.SetActive(true);

        // 停车卡
        tempParkingCard.Find((ParkingData.parkingData.currentGrade >= 9 ? 9 : ParkingData.parkingData.currentGrade) + "").gameObject.SetActive(true);

        GameObject tempObj2 = (GameObject)Resources.Load("Prefabs/parking/parking_lvl_" + (ParkingData.parkingData.currentGrade >= 9 ? 9 : ParkingData.parkingData.currentGrade));

        // Builds the parking navmesh through a named, deferred Invoke rather than inside this
        // call.
        Invoke("UpdateParkingNavMesh", 0.00000000000000000000000005f);
    }

    /// <summary>
    /// Advances the parking one grade. The current grade's crossing is hidden if below 9 and its
    /// footwalk if below 8, and all cards are hidden. At PARKINGLV_MAX nothing else happens and the
    /// cards stay hidden. From grade 3 it hides crossing and footwalk "3", then shows footwalk "4",
    /// crossing "4", card "4" and loads "parking_lvl_4".
    /// </summary>
    public void updateParking()
    {
        Transform tempFootPath = transform.Find("PedestrianCrossing");

        if (ParkingData.parkingData.currentGrade < 9)
        {
            tempFootPath.Find((ParkingData.parkingData.currentGrade) + "").gameObject.SetActive(false);
        }

        Transform tempFootPatha = transform.Find("footwalk");

        if (ParkingData.parkingData.currentGrade < 8)
        {
            tempFootPatha.Find((ParkingData.parkingData.currentGrade) + "").gameObject.SetActive(false);
        }


        // 修改地毯位置

        Transform tempua = transform.Find("ParkingCard");

        for (int i = 0; i < tempua.transform.childCount; i++)
        {
            tempua.transform.GetChild(i).gameObject.SetActive(false);
        }

        if (ParkingData.parkingData.currentGrade == PARKINGLV_MAX1)
        {
            return;
        }

        Destroy(Parking);
        // 刷新顾客的位置
        for (int i = 0; i < ShopList.Count; i++)
        {

            //////队列序
            List<List<Customer>> tempCustomerQueueAll = Instance.ShopList[i].GetComponent<Shop>().SalequeueQueueAll;

            for (int count = 0; count < tempCustomerQueueAll.Count; count++)
            {
                List<Customer> tempA = tempCustomerQueueAll[count];
                for (int j = 0; j < tempA.Count; j++)
                {
                    if (tempA[j] != null)
                    {
                        tempA[j].GetComponent<Customer>().SavePosition();
                    }
                }
            }
        }

        List<GameObject> tempCheck = CheckerManager.Instance.Checkers;
        for (int i = 0; i < tempCheck.Count; i++)
        {
            if (tempCheck[i] == null)
            {
                continue;
            }
            List<Customer> tempcheckeQueue = tempCheck[i].GetComponent<Checker>().CheckerQueue;
            for (int j = 0; j < tempcheckeQueue.Count; j++)
            {
                if (tempcheckeQueue[j] != null)
                {
                    tempcheckeQueue[j].GetComponent<Customer>().SavePosition();
                }
            }
        }

        // GameData.parkingGrade keeps the highest grade reached; it is only raised here, never
        // lowered.
        ParkingData.parkingData.currentGrade++;
        if (GameData.instance.parkingGrade < ParkingData.parkingData.currentGrade)
        {
            GameData.instance.parkingGrade = ParkingData.parkingData.currentGrade;
        }

        // Footwalks exist up to group 8 and crossings up to group 9, so higher grades leave the
        // last ones hidden.
        if (ParkingData.parkingData.currentGrade <= 8)
        {
            tempFootPatha.Find((ParkingData.parkingData.currentGrade) + "").gameObject.SetActive(true);
        }

        if (ParkingData.parkingData.currentGrade <= 9)
        {
            tempFootPath.Find((ParkingData.parkingData.currentGrade) + "").gameObject.SetActive(true);
        }

        tempua.Find((ParkingData.parkingData.currentGrade >= 9 ? 9 : ParkingData.parkingData.currentGrade) + "").gameObject.SetActive(true);

        GameObject tempObj2 = (GameObject)Resources.Load("Prefabs/parking/parking_lvl_" + (ParkingData.parkingData.currentGrade >= 9 ? 9 : ParkingData.parkingData.currentGrade));

        Parking = Instantiate(tempObj2);

        Parking.transform.parent = transform;

        WaitTime = 1.5f;
    }

    /// <summary>
    /// Called by name from SetParking's Invoke.
    /// </summary>
    public void UpdateParkingNavMesh()
    {
        ParkN.BuildNavMesh();
    }

    /// <summary>
    /// Moves to the next city: the street level rises while market level, cash and parking grade
    /// are reset. WriteMarketManager runs right after the street increment, before the resets
    /// below; cash is written at the end.
    /// </summary>
    public void updateCity()
    {
        Teach.Instance.CurTeachStatus = 49;
        GameData.Instance.CurStreetLv++;
        GameData.Instance.WriteMarketManager();
        //商店重置
        GameData.Instance.Cash = 500;
        GameData.Instance.CurMarketlv = 0;
        ParkingData.parkingData.currentGrade = 1;

        // The free-space count is recomputed after the grade is reset to 1, and both the value and
        // its displayed copy are set from it.
        ParkingData.parkingData.remainNum = ParkingData.parkingData.ShowSpaceNum();
        ParkingData.parkingData.remainNumShow = ParkingData.parkingData.remainNum;

        FamilyManager.Instance.ChangeRemainNum(ParkingData.parkingData.remainNum + "");
        Destroy(Market);

        // With CurMarketlv reset to 0 this loads "market_lvl_1" and shows office group "1".
        GameObject tempObj = (GameObject)Resources.Load("Prefabs/market/market_lvl_" + (GameData.Instance.CurMarketlv + 1));
        Market = Instantiate(tempObj);
        Market.transform.parent = transform;
        transform.Find("OfficePos/" + (GameData.Instance.CurMarketlv + 1)).gameObject.SetActive(true);

        //城市跳转逻辑



        Instance.CustomerNum.Clear();

        Destroy(street);
        // Same two-digit padding as in Awake: CurStreetLv 9 gives "street_lvl_10", 3 gives "04".
        GameObject tempObj1 = (GameObject)Resources.Load("Prefabs/street/street_lvl_" + (GameData.Instance.CurStreetLv + 1 >= 10 ? "" : "0") + (GameData.Instance.CurStreetLv + 1));

        street = Instantiate(tempObj1);

        street.transform.parent = transform;


        GameObject tempObj2 = (GameObject)Resources.Load("Prefabs/parking/parking_lvl_" + (ParkingData.parkingData.currentGrade < 9 ? ParkingData.parkingData.currentGrade : 9));

        // The camera is moved back to the scene's start point for the new city.
        Camera.main.transform.position = transform.Find("CameraInitPos").position;
        Destroy(Parking);
        Parking = Instantiate(tempObj2);

        Parking.transform.parent = transform;




        // Grade is 1 here, so SetParking returns at once; the cards are handled by hand below
        // instead.
        SetParking();




        plantAndBrige.gameObject.SetActive(true);

        // 加载商店
        DestroyShop();

        ShopNum = 1;

        // 隐藏全 部的 addShop Money
        Transform tempFootPath = transform.Find("ParkingCard");


        // Every parking card and every effect child is hidden, then only card "1" is shown.
        for (int i = 0; i < tempFootPath.transform.childCount; i++)
        {
            tempFootPath.transform.GetChild(i).gameObject.SetActive(false);
        }

        // 修改特效
        for (int i = 0; i < Instance.EffectManager.transform.childCount; i++)
        {
            Instance.EffectManager.transform.GetChild(i).gameObject.SetActive(false);
        }

        tempFootPath.Find("1").gameObject.SetActive(true);

        CreateShop();

        HideOfficeInfoAll();

        // 市街里程值为0
        ParkingData.parkingData.currentAdGrade = 1;
        GameData.Instance.LoadMusicAndSound();
        // 播放背景音乐
        Sound.Instance.PlayMusicByName("open");


        // Every traffic and checker manager is cleared before spawning restarts, so no actor from
        // the old city survives into the new one.
        FamilyManager.Instance.AllClear();
        TruckManager.Instance.AllClear();
        VipCarManager.Instance.AllClear();
        CheckerManager.Instance.AllClear();

        BusManager.Instance.AllClear();

        UI_MainMenu.Instance.UpdateCity_MainMenu();

        FamilyManager.Instance.CreatorFamily();
        VipCarManager.Instance.VipCarGo();
        TruckManager.Instance.AddTruckRepeat();

        UI_MainMenu.Instance.StartEvent();
        UI_MainMenu.Instance.StartEvent4();

        // Input is unlocked after the rebuild, and cash and diamonds are saved last.
        AndroidTouch.Instance.IsCanControol = true;
        GameData.Instance.WriteCashAndDaimond();
    }

}
