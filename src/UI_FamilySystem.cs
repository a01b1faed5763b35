/*
 * Drives the family screen. Five categories (role, room, pool, car, green) each have a grade from
 * 1 to 6 in GameData.familySystemGrade, which picks the scene sprites, the unlocked shop icons,
 * the next upgrade price and a per-minute diamond rate. Start loads sprites from Resources, draws
 * the scene, and then either resumes the one-second countdown or shows the claim button. Buying
 * goes through Update(GameObject), which spends gemstones, raises a grade, saves it and redraws.
 * ClickAddDiamond pays out part of the summed rate and restarts a 3600-second countdown whose
 * remaining time lives in GameData.instance.time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
using TMPro;
using System.Collections;
using Vector3 = UnityEngine.Vector3;

public class UI_FamilySystem : MonoBehaviour
{


    /// <summary>
    /// Six slots per array, one per grade 1 to 6. Start fills the room, pool, car, green and shadow
    /// arrays from Resources at index grade minus one.
    /// </summary>
    public Sprite[] RoleSprite = new Sprite[6];
    public Sprite[] RoomSprite = new Sprite[6];
    public Sprite[] PoolSprite = new Sprite[6];
    public Sprite[] CarSprite = new Sprite[6];
    public Sprite[] GreenSprite = new Sprite[6];

    //阴影
    public Sprite[] WomenShadowSprite = new Sprite[6];
    public Sprite[] ManShadowSprite = new Sprite[6];

    /// <summary>
    /// Start assigns the whole man or woman shadow array here depending on Sex, so this field
    /// refers to that same array rather than holding its own entries.
    /// </summary>
    public Sprite[] RoleShadow = new Sprite[6];
    public Sprite[] RoomShadowSprite = new Sprite[6];
    public Sprite[] PoolShadowSprite = new Sprite[6];
    public Sprite[] CarShadowSprite = new Sprite[6];
    public Sprite[] GreemShadowSprite = new Sprite[6];

    public Image[] ShadowRole = new Image[6];
    public Image[] ShadowRoom = new Image[6];
    public Image[] ShadowPool = new Image[6];
    public Image[] ShadowCar = new Image[6];
    public Image[] ShadowGreen = new Image[6];


    //主界面sprite
    public Sprite[] RoleMainSprite = new Sprite[6];
    public Sprite[] RoomMainSprite = new Sprite[6];
    public Sprite[] CarMainSprite = new Sprite[6];
    public Sprite[] PoolMainSprite = new Sprite[6];
    public Sprite[] GreenMainSprite = new Sprite[6];

    //ui图片 人物 房间 车子 泳池 庭院
    public Sprite[] RoleManSprite = new Sprite[6];
    public Sprite[] RoleWomenSprite = new Sprite[6];
    public Image Room;
    public Image Car;
    public Image Pool;
    public Image Man;
    public Image Green;
    public Button bt_Shop;
    public Button bt_Back;
    public GameObject shopGameObject;

    //商店
    public Image[] RoleImage;
    public Image[] RoleImageWomen;
    public Image[] RoomImage;
    public Image[] PoolImage;
    public Image[] CarImage;
    public Image[] GreenImage;

    /// <summary>
    /// Price of the next upgrade, indexed by current grade minus one, so the five entries cover
    /// grades 1 to 5 and nothing is read at grade 6. The car, green, pool and room rows are two,
    /// three, four and five times the role row; at grade 3, for example, they read 65, 130, 195,
    /// 260 and 325.
    /// </summary>
    public int[] Rolecost = new int[]{1,2,65,730,4097};
    public int[] Carcost = new int[]{2,4,130,1460,8194};
    public int[] Greencost = new int[] { 3, 6, 195,2190, 12291 };
    public int[] Poolcost = new int[]{4,8,260,2920,16388};
    public int[] Roomcost = new int[]{ 5, 10, 325, 3650, 20485 };

    public GameObject[] ManAnimation = new GameObject[6];
    public GameObject[] WomanAnimation = new GameObject[6];
    public GameObject[] Animation = new GameObject[6];

    public Text RoleCost;
    public Text RoomCost;
    public Text PoolCost;
    public Text CarCost;
    public Text GreenCost;
    /// <summary>
    /// Current prices copied by UpdateCost from the int tables. ButtonState compares them with the
    /// gemstone balance and Update subtracts them.
    /// </summary>
    public BigInteger roleCost;
    public BigInteger roomCost;
    public BigInteger poolCost;
    public BigInteger carCost;
    public BigInteger greenCost;

    public Sprite canUpdate;
    public Sprite canNotUpdate;

    public GameObject man;
    public GameObject woman;

    public GameObject manObj;
    public GameObject womanObj;
    string showText;

    //商店花钠
    public Text CashText;

    //钻石
    public Text DiamondText;

    //每分钟钻石
    public Text DiamondPerMinText;
    Transform scattersMoney;
    public Transform ScattersMoney { get => scattersMoney; set => scattersMoney = value; }


    public Text durationTime;
    public Text DurationTime { get => durationTime; set => durationTime = value; }

    //商店升级按钮
    public Button RoleButton;
    public Button RoomButton;
    public Button PoolButton;
    public Button CarButton;
    public Button GreenButton;




    /// <summary>
    /// Sum of the five per-minute rates, rewritten by ProfitText and read by ClickAddDiamond for
    /// the payout.
    /// </summary>
    public int profitPerMin = 0;
    /// <summary>
    /// Copy of the remaining countdown seconds, taken from GameData.instance.time at Start and on
    /// each tick.
    /// </summary>
    public float time;
    /// <summary>
    /// Toggled as a pair with canClick: canClick shows once the countdown has reached zero, and
    /// canNotClick shows while it runs.
    /// </summary>
    public GameObject canNotClick;
    public GameObject canClick;
    public Text GemstoneText;

    public Image image1;
    public Image image2;
    public Image image3;
    public Image image4;
    public Text text1;
    public Text text2;
    public Text text3;
    public Text text4;
    public Text text5;
    public GameObject RoleAnimation;
   
    public string iEnumerator = "TimeCountDown1";

   

    // Use this for initialization
    void Start () {
        time = GameData.instance.time;
        

        Room = transform.Find("Room").GetComponent<Image>();
        Car = transform.Find("Car").GetComponent<Image>();
        Pool = transform.Find("Pool").GetComponent<Image>();
        Green = transform.Find("Green").GetComponent<Image>();
        bt_Shop = transform.Find("bt_shop").GetComponent<Button>();
        bt_Back = transform.Find("bt_back").GetComponent<Button>();
        
        CashText = transform.Find("Top/CashText").GetComponent<Text>();
        DiamondText = transform.Find("Top/DiamondText").GetComponent<Text>();
        DiamondPerMinText = transform.Find("Top/DiamondPerMinText").GetComponent<Text>();
       
        CashText.text = UI_ProfitBanner.instance.cashText.text;
        DiamondText.text = UI_ProfitBanner.instance.diamondText.text;
        GemstoneText.text = "" + GameData.instance.gemstone;
        DiamondPerMinText.text = ProfitText().ToString();
        // i runs from 1 to 6 because the resource files are named 1 to 6, while the arrays are
        // indexed 0 to 5.
        for (int i = 1; i < 7; i++)
        {
            RoomSprite[i-1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Room/" + i);
            PoolSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Pool/" + i);
            CarSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Car/" + i);
            GreenSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Green/" + i);


            ManShadowSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Role/ShadowMan/" + i);
            WomenShadowSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/ItemSprite/Role/ShadowWoman/" + i);

            RoomMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Room/" + i);
            CarMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Car/" + i);
            PoolMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Pool/" + i);
            GreenMainSprite[i - 1] = Resources.Load<Sprite>("Texture/UI/FamilySystem/MainSprite/Green/" + i);
            // Sex 1 picks the man assets and any other value picks the woman assets, whereas
            // LoadMain only reacts to 1 and 2.
            if (GameData.instance.Sex==1)
            {
               
                Animation[i - 1] = ManAnimation[i - 1];
           
                RoleMainSprite[i-1] = RoleManSprite[i-1];
                RoleShadow = ManShadowSprite;
            }
            else
            {
               
                Animation[i - 1] = WomanAnimation[i - 1];
                
                RoleMainSprite[i-1] = RoleWomenSprite[i-1];
                RoleShadow = WomenShadowSprite;
            }
            
            
        }

        // The scene is drawn first, then prices are set, then the per-minute profit is saved.
        LoadMain();
        UpdateCost();
        GameData.instance.WriteFamilyProfit();
        if (MarketManager.Instance.IsFullScreen == 2)
            this.FixPos();
        // With no time left the claim button shows at once; otherwise the countdown resumes from
        // the saved seconds.
        if (GameData.instance.time<=0)
        {
            StopCoroutine("TimeCountDown1");
            canNotClick.gameObject.SetActive(false);
            canClick.gameObject.SetActive(true);
        }
        else if(GameData.instance.time > 0)
        {
            StartCoroutine("TimeCountDown1");
        }
        
    }

    /// <summary>
    /// Called from Start in full-screen mode 2. Moves the shop button to world y 0 and puts the
    /// back button 50 units above it, keeping each button's x and z.
    /// </summary>
    public void FixPos()
    {
        
        Vector3 pos = bt_Shop.transform.position;
        pos.y = 0f;
        bt_Shop.transform.position = pos;
        Vector3 pos1 = bt_Back.transform.position;
        pos1.y = pos.y + 50;
        bt_Back.transform.position = pos1;
    }

    /// <summary>
    /// 开始计时
    /// </summary>
    /// <returns></returns>
    public IEnumerator TimeCountDown1()
    {
        
        while (GameData.instance.time > 0f)
        {

            // Each pass waits one second, then redraws from GameData.instance.time, which is read
            // here but not decremented.
            yield return new WaitForSeconds(1);


            time = GameData.instance.time;
            // Splits the seconds into minutes and seconds: 125.7 gives m = 2 and s = 5, shown as
            // 02分05秒.
            int m = (int)(time / 60);
            int s = (int)(time - m * 60);
            DurationTime.text = string.Format("{0:D2}分{1:D2}秒", m, s);

            // At one second or less the time is clamped to zero and saved, which also ends the
            // while loop. The claim button then replaces the waiting panel.
            if (time <= 1f)
            {
                StopCoroutine("TimeCountDown1");
                time = 0;
                GameData.instance.time = time;
                GameData.instance.WriteFamilyTime();
                //转到领取
                canNotClick.gameObject.SetActive(false);
                canClick.gameObject.SetActive(true);
                Debug.Log("当前时间++++++++++++++：" + time);
            }
          

        }

    }
    // 每帧运行
    private void Update () {
		
	}

    private void FixedUpdate()
    {
        // Mirrors the profit banner's cash and diamond texts on every physics step, so this screen
        // follows the main balance.
        CashText.text = UI_ProfitBanner.instance.cashText.text;
        DiamondText.text = UI_ProfitBanner.instance.diamondText.text;
    }

    public void JudgeMentSex()
    {
        // Only activates one side; neither branch hides the other, so the opposite objects keep
        // whatever state they had.
        if (GameData.instance.Sex == 1)
        {
            man.SetActive(true);
            manObj.SetActive(true);
        }
        else
        {
            woman.SetActive(true);
            womanObj.SetActive(true);
        }
    }


    public void GetMoneyEffect2()
    {
        // Takes a pooled diamond burst, parents it to the effect root, places it at the world
        // point for the screen centre, plays it, and schedules StopEff2 after two seconds. It
        // matches GetMoneyEffect except for the method it schedules.
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersDiamond").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Diamond").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff2", 2);
    }

    public void GetTwoTimesProfit()
    {
        // Only hands code 6 to the SDK; any reward follows from that call, not from this method.
        SDKManager.Instance.BirdSDK(6);
    }
    //商店
    public void OpenShop()
    {
        Sound.Instance.PlayAudioByName("10");
        shopGameObject.SetActive(true);
        // Shows the role model for the player's sex and reveals the owned items. Prices and button
        // states are then refreshed from the current grades and balance.
        JudgeMentSex();
        LoadShopItem();
        UpdateCost();
        ButtonState();   
    }

    public void LoadItemData()
    {
        
    }

    public void Update(GameObject obj)
    {
        // ButtonState runs before the switch so the cost fields match the current grades. The
        // enabled state of each button is what keeps a purchase from happening without enough
        // gemstones or past grade 6.
        ButtonState();      
        // The clicked object's name selects the category. Any other name spends nothing but still
        // saves and redraws below.
        switch (obj.name)
        {        
            case "Role":
                // The BigInteger price is converted through its text to an int and spent, then the
                // grade rises. For example, role at grade 2 costs 2 gemstones and moves to grade
                // 3. Reaching grade 6 greys the button and shows the max-level label.
                GameData.instance.gemstone -= int.Parse(roleCost.ToString());
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[0]++;
                if (GameData.instance.familySystemGrade[0] == 6)
                {
                    RoleButton.GetComponent<Image>().sprite = canNotUpdate;
                    RoleCost.text = "已满级";
                }
                break;
            case "Room":
                GameData.instance.gemstone -= int.Parse(roomCost.ToString());
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[1]++;
                if (GameData.instance.familySystemGrade[1] == 6)
                {
                    RoomButton.GetComponent<Image>().sprite = canNotUpdate;
                    RoomCost.text = "已满级";
                }
                break;
            case "Pool":
                GameData.instance.gemstone -= int.Parse(poolCost.ToString());
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[2]++;
                if (GameData.instance.familySystemGrade[2] == 6)
                {
                    PoolButton.GetComponent<Image>().sprite = canNotUpdate;
                    PoolCost.text = "已满级";
                }
                break;
            case "Car":
                GameData.instance.gemstone -= int.Parse(carCost.ToString());
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[3]++;
                if (GameData.instance.familySystemGrade[3] == 6)
                {
                    CarButton.GetComponent<Image>().sprite = canNotUpdate;
                    CarCost.text = "已满级";
                }
                break;
            case "Green":
                GameData.instance.gemstone -= int.Parse(greenCost.ToString());
                Sound.Instance.PlayAudioByName("2");
                GameData.instance.familySystemGrade[4]++;
                if (GameData.instance.familySystemGrade[4] == 6)
                {
                    GreenButton.GetComponent<Image>().sprite = canNotUpdate;
                    GreenCost.text = "已满级";
                }
                break;
            default:
                break;
        }
        // After a purchase the grades, gemstones and family profit are saved, and the rate text,
        // buttons, scene and shop icons are redrawn.
        GameData.instance.WriteFamilySystemGrade();
        DiamondPerMinText.text = ProfitText().ToString();
        GameData.instance.WriteGemstone();
        GemstoneText.text = "" + GameData.instance.gemstone;
        ButtonState();
        LoadMain();
        LoadShopItem();
        GameData.instance.WriteFamilyProfit();
    }

    public void ButtonState()
    {       
        UpdateCost();
        // Every button is first disabled and greyed. Each is re-enabled only where its price fits
        // the gemstone balance and its grade is below 6, so no earlier enabled state carries over.
        RoleButton.enabled = false;
        RoleButton.GetComponent<Image>().sprite = canNotUpdate;
        RoomButton.enabled = false;
        RoomButton.GetComponent<Image>().sprite = canNotUpdate;
        PoolButton.enabled = false;
        PoolButton.GetComponent<Image>().sprite = canNotUpdate;
        CarButton.enabled = false;
        CarButton.GetComponent<Image>().sprite = canNotUpdate;
        GreenButton.enabled = false;
        GreenButton.GetComponent<Image>().sprite = canNotUpdate;
        //花钱更新1==role\2==room\3==pool\4==car\5==green
        if(roleCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[0] < 6)
        {
            RoleButton.enabled = true;
            RoleButton.GetComponent<Image>().sprite = canUpdate;
        }
        if(roomCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[1] < 6)
        {
            RoomButton.enabled = true;
            RoomButton.GetComponent<Image>().sprite = canUpdate;
        }
        if(poolCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[2] < 6)
        {
            PoolButton.enabled = true;
            PoolButton.GetComponent<Image>().sprite = canUpdate;
        }
        if(carCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[3] < 6)
        {
            CarButton.enabled = true;
            CarButton.GetComponent<Image>().sprite = canUpdate;
        }
        if (greenCost <= GameData.instance.gemstone && GameData.instance.familySystemGrade[4]<6)
        {
            GreenButton.enabled = true;
            GreenButton.GetComponent<Image>().sprite = canUpdate;
        } 
    }

    /// <summary>
    /// 等级对应的每分钟钻石
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    public int Profit(int grade)
    {
        // Per-minute diamonds for one category: grade 1 gives 3, rising by one per grade to 8 at
        // grade 6. Any value outside 1 to 6 gives 0.
        switch (grade)
        {
            case 1:
                return 3;
           
            case 2:
                return 4;
              
            case 3:
                return 5;
              
            case 4:
                return 6;
               
            case 5:
                return 7;
               
            case 6:
                return 8;
              
            default:
                break;
        }
        return 0;
    }

    /// <summary>
    /// 钻石分钟计算
    /// </summary>
    /// <returns></returns>
    public int ProfitText()
    {
        for (int i = 0; i < GameData.instance.familySystemGrade.Length; i++)
        {
            profitPerMin += Profit(GameData.instance.familySystemGrade[i]);
        }
        // The returned value is the sum over the five categories; for example, grades 1, 1, 2, 3,
        // 6 give 3+3+4+5+8 = 23.
        profitPerMin = Profit(GameData.instance.familySystemGrade[0]) + Profit(GameData.instance.familySystemGrade[1]) + Profit(GameData.instance.familySystemGrade[2]) + Profit(GameData.instance.familySystemGrade[3]) + Profit(GameData.instance.familySystemGrade[4]);
        return profitPerMin;
    }

    public BigInteger Cost(int grade)
    {
        // Reads GameData.instance.familySystemShopCost by grade minus one; grades outside 1 to 6
        // return 0.
        switch (grade -1)
        {
            case 0:
                return GameData.instance.familySystemShopCost[0];
            case 1:
                return GameData.instance.familySystemShopCost[1];
            case 2:
                return GameData.instance.familySystemShopCost[2];
            case 3:
                return GameData.instance.familySystemShopCost[3];
            case 4:
                return GameData.instance.familySystemShopCost[4];
            case 5:
                return GameData.instance.familySystemShopCost[0];
            default:
                break;
        }
        return 0;
    }

    public void UpdateCost()
    {        
        // Grades below 6 read the price at grade minus one, so grades must be at least 1. For
        // example, room grade 4 reads Roomcost[3] = 3650. At grade 6 only the max-level label is
        // set, and the BigInteger field keeps its last value.
        if (GameData.instance.familySystemGrade[0] < 6)
        {
            roleCost = Rolecost[GameData.instance.familySystemGrade[0] - 1];
            RoleCost.text = FormatChange.instance.NumberFormatChange(Rolecost[GameData.instance.familySystemGrade[0] - 1].ToString());
        }
        else RoleCost.text = "已满级";
        if (GameData.instance.familySystemGrade[1] < 6)
        {
            roomCost = Roomcost[GameData.instance.familySystemGrade[1] - 1];
            RoomCost.text = FormatChange.instance.NumberFormatChange(Roomcost[GameData.instance.familySystemGrade[1] - 1].ToString());
        }
        else RoomCost.text = "已满级";
        if (GameData.instance.familySystemGrade[2] < 6)
        {
            poolCost = Poolcost[GameData.instance.familySystemGrade[2] - 1];
            PoolCost.text = FormatChange.instance.NumberFormatChange(Poolcost[GameData.instance.familySystemGrade[2] - 1].ToString());
        }
        else PoolCost.text = "已满级";
        if (GameData.instance.familySystemGrade[3] < 6)
        {
            carCost = Carcost[GameData.instance.familySystemGrade[3] - 1];
            CarCost.text = FormatChange.instance.NumberFormatChange(Carcost[GameData.instance.familySystemGrade[3] - 1].ToString());
        }
        else CarCost.text = "已满级";
        if (GameData.instance.familySystemGrade[4] < 6)
        {
            greenCost = Greencost[GameData.instance.familySystemGrade[4] - 1];
            GreenCost.text = FormatChange.instance.NumberFormatChange(Greencost[GameData.instance.familySystemGrade[4] - 1].ToString());
        }
        else GreenCost.text = "已满级";
       
    }

    public void CloseShop()
    {
        // Only hides the shop panel and sets IsShowFamily; the family screen itself stays open.
        AndroidTouch.Instance.IsShowFamily = true;
       
        shopGameObject.SetActive(false);
    }

    /// <summary>
    /// The bt_back button: undoes what UICalledManager.CallFamilySystem did (the main menu and the
    /// profit banner back, the family scene hidden, touches on) and closes.
    /// </summary>
    public void Back()
    {
        Sound.Instance.PlayAudioByName("10");
        MarketManager.Instance.Ani.gameObject.SetActive(false);
        UI_ProfitBanner.instance.gameObject.SetActive(true);
        UI_MainMenu m = UI_MainMenu.Instance;
        foreach (Button b in new[] { m.Manager, m.NewCity, m.Stastistics, m.Task, m.Settings, m.BuyEpicUpdate, m.FamilyButton })
        {
            b.gameObject.SetActive(true);
        }
        m.Event.SetActive(true);
        m.AD.SetActive(true);
        // The watch-video button returns only when IsOPPO is false.
        m.WatchVideo.gameObject.SetActive(!GameData.Instance.IsOPPO);
        m.FamilyTag();
        m.Gemstone.text = "" + GameData.instance.gemstone;
        AndroidTouch.Instance.IsShowFamily = true;
        AndroidTouch.Instance.IsCanControol = true;
        UICalledManager.Instance.OpenUIID = -1;
        m.Task1();
        Destroy(gameObject);
    }
    
    public void LoadMain()
    {
        // Sex 1 shows the boy root and Sex 2 the girl root; other values change neither. The child
        // named after the role grade is activated and those with lower numbers are deactivated,
        // e.g. grade 3 turns boy3 on and boy1 and boy2 off. Higher-numbered children are left as
        // they are.
        switch (GameData.instance.Sex)
        {
            case 1:
                MarketManager.Instance.boy.gameObject.SetActive(true);
                MarketManager.Instance.girl.gameObject.SetActive(false);
                MarketManager.Instance.boy.transform.Find("boy" + GameData.instance.familySystemGrade[0]).gameObject.SetActive(true);
                if (GameData.instance.familySystemGrade[0]>1)
                {
                    for (int i = 1; i < GameData.instance.familySystemGrade[0]; i++)
                    {
                        MarketManager.Instance.boy.transform.Find("boy" + i).gameObject.SetActive(false);
                    }
                }               
                break;
            case 2:
                MarketManager.Instance.boy.gameObject.SetActive(false);
                MarketManager.Instance.girl.gameObject.SetActive(true);
                MarketManager.Instance.girl.transform.Find("girl" + GameData.instance.familySystemGrade[0]).gameObject.SetActive(true);
                if (GameData.instance.familySystemGrade[0] > 1)
                {
                    for (int i = 1; i < GameData.instance.familySystemGrade[0]; i++)
                    {
                        MarketManager.Instance.girl.transform.Find("girl" + i).gameObject.SetActive(false);
                    }

                }                
                break;
            default:
                break;
        }
        // The other four categories pick their scene sprite at grade minus one, then SetNativeSize
        // resizes each image to its sprite.
        Room.sprite = RoomMainSprite[GameData.instance.familySystemGrade[1]-1];
        Pool.sprite = PoolMainSprite[GameData.instance.familySystemGrade[2] - 1];
        Car.sprite = CarMainSprite[GameData.instance.familySystemGrade[3] - 1];
        Green.sprite = GreenMainSprite[GameData.instance.familySystemGrade[4] - 1];

        Man.SetNativeSize();
        Room.SetNativeSize();
        Pool.SetNativeSize();
        Car.SetNativeSize();
        Green.SetNativeSize();
        
    }

    public void LoadShopItem()
    {
        // Reveals the first grade-many icons in each shop row; for example, pool grade 4 shows
        // PoolImage[0] to [3]. Icons are never hidden here, so the rows only grow.
        for (int i = 0; i < GameData.instance.familySystemGrade[0]; i++)
        {
            if (GameData.instance.Sex==1)
            {
                RoleImage[i].gameObject.SetActive(true);
            }
            else
            {
                RoleImageWomen[i].gameObject.SetActive(true);
            }
           
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[1]; i++)
        {
            RoomImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[2]; i++)
        {
            PoolImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[3]; i++)
        {
            CarImage[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < GameData.instance.familySystemGrade[4]; i++)
        {
            GreenImage[i].gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 领钱粒子效果
    /// </summary>
    public void GetMoneyEffect()
    {
        ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersDiamond").GetComponent<ParticleSystem>().Play();
        ScattersMoney.transform.Find("Diamond").GetComponent<TextMeshPro>().text = showText;
        Invoke("StopEff", 2);
    }

    /// <summary>
    /// 添加钻石，转到倒计时
    /// </summary>
    public void ClickAddDiamond()
    {
        Sound.Instance.PlayAudioByName("10");     
        //跳到倒计时界面
        GameData.instance.AddDiamond(profitPerMin / 12);
        canClick.gameObject.SetActive(false);
        canNotClick.gameObject.SetActive(true);
        // Restarts the wait at 3600 seconds, stores and saves it in GameData, and starts the
        // countdown that later brings the claim button back.
        UI_MainMenu.Instance.familyTime = 3600;
        GameData.instance.time = UI_MainMenu.Instance.familyTime;             
        GameData.instance.WriteFamilyTime();
        UI_MainMenu.Instance.clickCount = 1;
        StartCoroutine("TimeCountDown1");
    }

}
