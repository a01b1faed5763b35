/*
 * Drives a panel of eleven area rows where each build button opens the next marketing area in
 * sequence. Start and OnEnable paint the rows from GameData and lock scrolling during one tutorial
 * step. Build checks cash through isHaveEnoughCash, the sequence through CurMarketlv + 2 and the
 * city level through cityLimit. It then calls AddCash with the cost, bumps CounterNum, fills in
 * that area's capacity, profit and gem reward, and saves each value. A failed city check shows a
 * notice that Typing fades in through rich-text color tags, and Back closes the panel, using the
 * isUp and count flags set by Build to refresh the map and main menu once.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using BigInteger = System.Numerics.BigInteger;
using BigDecimal = CognitioConsulting.Numerics.BigDecimal;

public class UI_Office : MonoBehaviour
{
    /// <summary>
    /// One sprite per grid row; row i takes IconSprite[i - 1], so the eleven entries map to grid1
    /// through grid11.
    /// </summary>
    public UnityEngine.Sprite[] IconSprite = new UnityEngine.Sprite[11];
    public Button BT_build;
    public Button BT_goToStastistics;
    public GameObject stastisticsPreb;
    public Text cost2;
    public Text cost3;
    public Text cost4;
    public Text cost5;
    public Text cost6;
    public Text cost7;
    public Text cost8;
    public Text cost9;
    public Text cost10;
    public Text cost11;
    public Sprite enabledSprite;
    public Sprite completeSprite;
    public bool[] isClicked = null;
    private ScrollRect scrollRectGo;
    private bool isUp =  false;
    public int id;
    public GameObject bt2;
    public GameObject bt3;
    public GameObject bt4;
    public GameObject bt5;
    public GameObject bt6;
    public GameObject bt7;
    public GameObject bt8;
    public GameObject bt9;
    public GameObject bt10;
    public GameObject bt11;
    public Text NoticeText;
    /// <summary>
    /// Holds the buttons bt2 to bt11 so that ob[CurMarketlv] is the button of the next row to open;
    /// for example CurMarketlv 0 gives ob[0], the bt2 object in grid2.
    /// </summary>
    public GameObject[] ob = new GameObject[10];
    public TextMesh objMesh;
    /// <summary>
    /// Counted against Time.time in Typing, so at most one character is added per frame however
    /// small this value is.
    /// </summary>
    public float dt = 0.07f; // 每0.07秒显示一个字符
    /// <summary>
    /// Scales the fade speed in Typing: the alpha slope is 256 / (index * showingTime), so a larger
    /// value fades characters in more slowly.
    /// </summary>
    public float showingTime = 2;//字幕出现时间
    public GameObject NoticeBG;
    /// <summary>
    /// Handle of the running Typing coroutine, kept so Stop can end it before Build writes a new
    /// notice.
    /// </summary>
    private Coroutine typingRoutine;

    /// <summary>
    /// Exposes the ScrollRect that OnEnable looks up and toggles for tutorial step 36.
    /// </summary>
    public ScrollRect ScrollRectGo
    {
        get{return scrollRectGo; }
        set{scrollRectGo = value;}
    }

    // Start is called before the first frame update
    void Start()
    {
        // Fixed cost labels for rows 2 to 11 in the game's short suffix notation; they are text
        // only and are not read when Build compares Cash with Cost.
        cost2.text = "10,000";
        cost3.text = "2,500,000";
        cost4.text = "0.700B";
        cost5.text = "0.700T";
        cost6.text = "0.700q";
        cost7.text = "0.700Q";
        cost8.text = "3.500S";
        cost9.text = "7.000N";
        cost10.text = "0.350U";
        cost11.text = "0.700Qd";
        // Fills ob so its index equals CurMarketlv, letting isHaveEnoughCash show the next button
        // with one lookup.
        ob[0] = bt2;
        ob[1] = bt3;
        ob[2] = bt4;
        ob[3] = bt5;
        ob[4] = bt6;
        ob[5] = bt7;
        ob[6] = bt8;
        ob[7] = bt9;
        ob[8] = bt10;
        ob[9] = bt11;
        isClicked = null;
        //当前市场解锁 && 金币达到 设置闪烁
        if((GameData.Instance.CurMarketlv + 2)<12 && GameData.instance.Cash >= GameData.Instance.Cost[GameData.Instance.CurMarketlv])
        {
            //设置闪烁

            transform.Find("Scroll View/Viewport/Content/grid" + (GameData.Instance.CurMarketlv + 2) + "/Button").GetComponent<Image>().sprite = enabledSprite;//enabled

        }
        //已解锁的
        for (int i = 1; i < 12 ; i++)
        {
            
            // Rows below CurMarketlv + 2 are already open; for example CurMarketlv 1 means grid1
            // and grid2 get the complete sprite and lose their cost label while grid3 stays
            // buyable.
            if(i < (GameData.Instance.CurMarketlv + 2))
            {
                transform.Find("Scroll View/Viewport/Content/grid" + i + "/Button").GetComponent<Image>().sprite = completeSprite;
                transform.Find("Scroll View/Viewport/Content/grid" + i + "/Button/cost").gameObject.SetActive(false);
                
            }
            transform.Find("Scroll View/Viewport/Content/grid" + i + "/logo").GetComponent<Image>().sprite = IconSprite[i - 1];
        }
        transform.Find("Scroll View/Viewport/Content/grid11/logo").GetComponent<Image>().sprite = IconSprite[10];
    }
    
    void OnEnable()
    {
        ScrollRectGo = transform.Find("Scroll View").GetComponent<ScrollRect>();
        // Tutorial step 36 freezes the list so the rows cannot move during that step; any other
        // step scrolls freely.
        if(Teach.Instance.CurTeachStatus == 36)
        {
            ScrollRectGo.enabled = false;
        }
        else
        {
            ScrollRectGo.enabled = true;
        }
        // The full-screen mask shown here is hidden again in Back.
        FullScreenMaskManager.Instance.Show(new Color(3f / 255, 173f / 255, 156f / 255, 1), new Color(247f / 255, 249f / 255, 251f / 255, 1));
    }

    /// <summary>
    /// Set to 1 by a successful Build; Back reads it to call ShowFlash once and then resets it to
    /// 0.
    /// </summary>
    private int count;
    
    
    // Update is called once per frame
    void Update()
    {
        // While a new-city tutorial is starting, Back runs each frame; unless it returns early for
        // an early tutorial step, it destroys the panel, which ends the repeats once the destroy
        // takes effect.
        if(MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Back();
        }     
    }
    public void Build(int id)
    {
        //营销中心第二个按钮显示
        if(Teach.Instance.CurTeachStatus == 37)
        {
            // At tutorial step 37 only the second row may be built; that tap also closes the
            // tutorial overlay, while taps on other rows do nothing.
            if(id == 2)
            {
                UI_Teach.Instance.Close();
            }
            else{
                return;
            }
        }
        // Stop ignores its argument and only ends the running fade, so an old notice cannot keep
        // writing into NoticeText after it is cleared here.
        Stop(NoticeText.text);
        // The checks below run left to right: isHaveEnoughCash hides all build buttons and shows
        // only the affordable next one, the id test accepts only the row at CurMarketlv + 2, and
        // cityLimit runs last so its notice appears only when cash and order already pass.
        NoticeText.text = "";
        
        //当前解锁表现区域 && 金币足够 && cityLimit(OK)
        if (isHaveEnoughCash() && GameData.Instance.CurMarketlv + 2 == id && cityLimit(GameData.Instance.CounterNum) == true)
        {
            //解锁区域
            GameData.instance.AddCash(-GameData.Instance.Cost[GameData.Instance.CurMarketlv]);
            Sound.Instance.PlayAudioByName("6");
            //市场背景替换
            transform.Find("Scroll View/Viewport/Content/grid" + (GameData.Instance.CurMarketlv + 2) + "/Button").GetComponent<Image>().sprite = completeSprite;
            // Marks the opened row complete and hides its cost label, the same look Start gives
            // rows already opened.
            transform.Find("Scroll View/Viewport/Content/grid" + (GameData.Instance.CurMarketlv + 2) + "/Button/cost").gameObject.SetActive(false);
            
            // CounterNum counts opened areas, so cityLimit above saw the value from before this
            // area; CounterNum1 keeps the highest count ever reached.
            GameData.instance.CounterNum++;
            if(GameData.instance.CounterNum > GameData.instance.CounterNum1)
            {
                GameData.instance.CounterNum1 = GameData.instance.CounterNum;
            }
            
            // Both counters are saved before the switch reads the new count.
            GameData.instance.WriteCountNum1();
            
            GameData.instance.WriteCountNum();
            
            // Each case fills slot CounterNum - 1 for the area just opened. Capacity is base +
            // step * salaryNum[id-1] / 5, times 1 + epicTimes[id+1]; for case 2 with salaryNum 10
            // and epicTimes 0 that is (20 + 10 / 5) * 1 = 22. Gems add 2^(CounterNum - 1) times
            // CityCounter, so case 2 in city 3 gives 6.
            switch(GameData.instance.CounterNum)
            {
                //推广区域强化
                case 2:
                    // FirstOpenAd makes the event start, and its save, happen only the first time
                    // a second area is opened.
                    if(GameData.Instance.FirstOpenAd == 0)
                    {
                        GameData.Instance.FirstOpenAd = 1;
                        GameData.Instance.WriteMarketManager();
                        UI_MainMenu.Instance.StartEvent4Delay();
                    }
                    GameData.instance.CustomerCapacity[1] = (20 + 1f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    // Profit is a base times MapTimes for the current city, adTimes and a percent
                    // bonus from epicTimes[18], keeping only the whole part; with MapTimes 2,
                    // adTimes 1 and epicTimes[18] 50 this is 15 * 2 * 1 * 1.5 = 45. BigDecimal and
                    // the string round trip keep large results exact.
                    GameData.instance.AreaProfit[1] = BigInteger.Parse(((BigDecimal)15 * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,1) * GameData.instance.CityCounter;
                    
                    break;
                case 3:
                    GameData.instance.CustomerCapacity[2] = (7.5f + 0.375f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[2] = BigInteger.Parse(((BigDecimal)100 * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,2) * GameData.instance.CityCounter;
                    break;
                case 4:
                      GameData.instance.CustomerCapacity[3] = (6 + 0.3f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[3] = BigInteger.Parse(((BigDecimal)500 * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,3) * GameData.instance.CityCounter;
                    break;
                case 5:
                    GameData.instance.CustomerCapacity[4] = (2.4f + 0.12f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[4] = BigInteger.Parse(((BigDecimal)25000 * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,4) * GameData.instance.CityCounter;
                    break;
                case 6:
                    GameData.instance.CustomerCapacity[5] = (0.5f + 0.025f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[5] = BigInteger.Parse(((BigDecimal)500000 * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,5) * GameData.instance.CityCounter;
                    break;
                case 7:
                    GameData.instance.CustomerCapacity[6] = (0.1f + 0.005f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[6] = BigInteger.Parse(((BigDecimal)900000000 * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,6) * GameData.instance.CityCounter;
                    break;
                case 8:
                    GameData.instance.CustomerCapacity[7] = (0.033333335f + 0.0016666668f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[7] = BigInteger.Parse(((BigDecimal)500000000000000L * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,7) * GameData.instance.CityCounter;
                    break;
                case 9:
                    GameData.instance.CustomerCapacity[8] = (0.008333334f + 0.0004166667f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    // Bases from this case on exceed the long range, so they are parsed from
                    // strings into BigInteger first.
                    GameData.instance.AreaProfit[8] = BigInteger.Parse(((BigDecimal)BigInteger.Parse("250000000000000000000") * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,8) * GameData.instance.CityCounter;
                    break;
                case 10:
                    GameData.instance.CustomerCapacity[9] = (0.004166667f + 0.0020833334f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[9] = BigInteger.Parse(((BigDecimal)BigInteger.Parse("8000000000000000000000") * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,9) * GameData.instance.CityCounter;
                    break;
                case 11:  
                    GameData.instance.CustomerCapacity[10] = (0.0020833334f + 0.0010416667f * GameData.instance.salaryNum[id-1] / 5f) * 1f * (1 + GameData.instance.epicTimes[id+1]);
                    GameData.instance.AreaProfit[10] = BigInteger.Parse(((BigDecimal)BigInteger.Parse("800000000000000000000000000000") * (BigDecimal)GameData.instance.MapTimes[GameData.instance.CityCounter - 1] * (BigDecimal)GameData.instance.adTimes * ((BigDecimal)1 + (BigDecimal)GameData.instance.epicTimes[18] * (BigDecimal)0.01f)).GetWholePart().ToString());
                    GameData.instance.gemstone += (int)Mathf.Pow(2f,10) * GameData.instance.CityCounter;
                    break;
            }
            // Gems are saved once after the switch, and ProfitPerMin runs after the new AreaProfit
            // value is written.
            GameData.instance.WriteGemstone();
            GameData.instance.ProfitPerMin();
            // Tells Back to refresh the map once when the panel closes.
            isUp = true;
          
            //市场开辟一块背景
            MarketManager.Instance.addShop();
            // The check below repeats the Start highlight so the next row lights up if Cash still
            // covers its cost.
            GameData.instance.WriteAreaProfit();
        
            //设置当前标签闪烁
            if( (GameData.Instance.CurMarketlv + 2)<12  && GameData.instance.Cash >= GameData.Instance.Cost[GameData.Instance.CurMarketlv])
            {
                //设置闪烁
                transform.Find("Scroll View/Viewport/Content/grid" + (GameData.Instance.CurMarketlv+2) + "/Button").GetComponent<Image>().sprite = enabledSprite;//enabled
            }
            // Only the second to fifth opened areas send an analytics event, with codes 0 to 3 in
            // that order.
            if (GameData.instance.CounterNum == 2)
            {
                SDKManager.Instance.UmengSDK(0);
            } else if (GameData.instance.CounterNum == 3)
            {
                SDKManager.Instance.UmengSDK(1);
            }else if(GameData.instance.CounterNum == 4)
            {
                SDKManager.Instance.UmengSDK(2);
            }else if(GameData.instance.CounterNum == 5)
            {
                SDKManager.Instance.UmengSDK(3);
            }
            count = 1;
        }
    }
    /// <summary>
    /// Resets the build buttons as a side effect: every call hides all of ob and re-shows only the
    /// next row's button when it is affordable, even when Build then fails another check.
    /// </summary>
    public bool isHaveEnoughCash()
    {
        for(var i = 0 ; i < ob.Length; i++)
        {
            ob[i].SetActive(false);
        }
        // Once CurMarketlv + 2 reaches 12, all eleven rows are open and there is no next cost;
        // returning here keeps Cost and ob from being read past the last row, for example at
        // CurMarketlv 10.
        if((GameData.Instance.CurMarketlv + 2) >= 12)
        {
            return false;
        }
        if (GameData.instance.Cash >= GameData.Instance.Cost[GameData.Instance.CurMarketlv])
        {
            ob[GameData.Instance.CurMarketlv].SetActive(true);
            
            return true;
        }
        
        return false;
    }
    /// <summary>
    /// Takes the count of areas already open; at 4, 6, 7 or 8 open areas the next one needs
    /// CityCounter of at least 2, 3, 4 or 5. For example with 4 areas open and CityCounter 1 the
    /// fifth is refused with a notice. Other counts always pass.
    /// </summary>
    public bool cityLimit(int countNum)
    {
        switch(countNum)
        {
            case 4:
                if(GameData.instance.CityCounter >= 2)
                {
                    return true;
                }
                // On failure the notice text is set, its background shown and the same text faded
                // in by Play.
                NoticeText.text = "需将城市升级为小村庄";
                NoticeBG.SetActive(true);
                Play(NoticeText.text);
                return false;
            case 6:
                if(GameData.instance.CityCounter >= 3)
                {
                    return true;
                }
                NoticeText.text = "需将城市升级为小城市";
                NoticeBG.SetActive(true);
                Play(NoticeText.text);
                return false;
            case 7:
                if(GameData.instance.CityCounter >= 4)
                {
                    return true;
                }
                NoticeText.text = "需将城市升级为苏州";
                NoticeBG.SetActive(true);
                Play(NoticeText.text);
                return false;
            case 8:
                if(GameData.instance.CityCounter >= 5)
                {
                    return true;
                }
                NoticeText.text = "需将城市升级为里约热内卢";
                NoticeBG.SetActive(true);
                Play(NoticeText.text);
                return false;
            default:
                return true;
        }
    }
    public void CloseNotice()
    {
        NoticeBG.SetActive(false);
        NoticeText.text = "";
    }
    /// <summary>
    /// Starts a new fade and keeps its handle so Stop can end it; Build calls Stop before cityLimit
    /// can call this.
    /// </summary>
    public void Play(string text)
    {
        typingRoutine = StartCoroutine(Typing(text));
    }

    public void Stop(string text)
    {
        if(typingRoutine != null)
        {
            StopCoroutine(typingRoutine);
            typingRoutine = null;
        }
    }

    /// <summary>
    /// Rebuilds the whole string each frame as rich text. Characters up to index are shown, and
    /// character j gets alpha h * (index - j) clamped to 0..255, so earlier characters are more
    /// opaque and the newest starts at 0. index grows by one every dt seconds, and the loop ends
    /// once index reaches the text length and the last drawn character's alpha reaches 255.
    /// </summary>
    private IEnumerator Typing(string text)
    {
        float Startime = Time.time;
        float dTime = Time.time;
        int index = 0;
        int lerp = 0;
        // True while an opaque color tag is open around a leading run of fully visible characters.
        bool start = false; // 用于判断是否可以进入<color>
        // Writes to NoticeText when it is assigned and otherwise to objMesh with the same steps.
        if(NoticeText)
        { 
            while(index < text.Length || lerp < 255)
            {
                NoticeText.text = "";
                // With index 10 and showingTime 2 the slope is 256 / 20 = 12.8, so one second
                // after start the character two behind the newest gets alpha 25.
                float a = 256.0f / (index * showingTime);
                float h = (Time.time - Startime) * a;
            
                for(int j = 0; j <= index && j < text.Length; j++)
                {
                    lerp = (int)(h * (index - j));
                    lerp = Mathf.Clamp(lerp, 0, 255);
                
                    // The opaque tag opens only at the first character, so opaque characters share
                    // one tag only while they form the leading run.
                    if(lerp == 255 && j == 0 && start == false)
                    {
                        NoticeText.text += "<color=#" + ColorToHex(NoticeText.color) + "ff>";
                        start = true;
                    }
                    if(lerp == 255 && start == true)//非相加
                    {
                        NoticeText.text += text[j].ToString();
                    }
                    else  //相加
                    {
                        // The first partly faded character closes the shared tag; it and every
                        // later character get their own tag with a two-digit hex alpha, for
                        // example alpha 12 becomes 0c.
                        if(lerp != 255 && start == true)
                        {
                            start = false;
                            NoticeText.text += "</color>";
                        }
                        string hex = Convert.ToString(lerp, 16); //十进制转16进制
                        hex = (hex.Length == 1 ? "0" : "") + hex; //补齐两个字符
                        NoticeText.text += "<color=#" + ColorToHex(NoticeText.color) + hex +">" + text[j].ToString() + "</color>";
                    }
                }
                // Closes the shared tag when every character drawn this frame was fully opaque.
                if(lerp == 255 && start == true)
                {
                    NoticeText.text += "</color>";
                }

                // Advancing by elapsed time rather than by frame count keeps the reveal pace tied
                // to dt, at most one character per frame.
                if((Time.time - dTime) >= dt)
                {
                    dTime = Time.time;
                    index += 1;
                }
                // Resumes on the next frame.
                yield return 0;
            }
        }
        //文字出现
        else
        {
            // Same fade as above, written to objMesh.
            while(index < text.Length || lerp < 255)
            {
                objMesh.text = "";
                float a = 256.0f / (index * showingTime);
                float h = (Time.time - Startime) * a;
            
                for(int j = 0; j <= index && j < text.Length; j++)
                {
                    lerp = (int)(h * (index - j));
                    lerp = Mathf.Clamp(lerp, 0, 255);
                
                    if(lerp == 255 && j == 0 && start == false)
                    {
                        objMesh.text += "<color=#" + ColorToHex(objMesh.color) + "ff>";
                        start = true;
                    }

                    if(lerp == 255 && start == true)//非相加
                    {
                        objMesh.text += text[j].ToString();
                    }
                    else  //相加
                    {
                        if(lerp != 255 && start == true)
                        {
                            start = false;
                            objMesh.text += "</color>";
                        }

                        string hex = Convert.ToString(lerp, 16); //十进制转16进制
                        hex = (hex.Length == 1 ? "0" : "") + hex; //补齐两个字符
                        objMesh.text += "<color=#" + ColorToHex(objMesh.color) + hex +">" + text[j].ToString() + "</color>";
                    }
                }
                if(lerp == 255 && start == true)
                {
                    objMesh.text += "</color>";
                }

                if((Time.time - dTime) >= dt)
                {
                    dTime = Time.time;
                    index += 1;
                }
                yield return 0;
            }
        }
    }
    /// <summary>
    /// Builds RRGGBB in uppercase hex from 0..1 channels; Typing appends the alpha to form
    /// #RRGGBBAA. For example red 1, green 0, blue 0 gives FF0000.
    /// </summary>
    private string ColorToHex(Color color)
    {
        int r = Mathf.RoundToInt(color.r * 255.0f);
        int g = Mathf.RoundToInt(color.g * 255.0f);
        int b = Mathf.RoundToInt(color.b * 255.0f);
        return string.Format("{0:X2}{1:X2}{2:X2}", r, g, b);
    }

    /// <summary>
    /// Returns without closing while the tutorial is before step 33, so the panel stays open during
    /// those steps.
    /// </summary>
    public void Back()
    {
        //教学第一章2个教学阶段仍关闭
        if(Teach.Instance.CurTeachStatus < 33)
        {
            return;
        }
        if(Teach.Instance.CurTeachStatus == 38)
        {
            UI_Teach.Instance.Close();
        }
        // isUp from Build makes the map refresh happen once for all areas opened while the panel
        // was up.
        if(isUp == true)
        {
            MarketManager.Instance.FlashMap();
            isUp = false;
        }
        // Clearing OpenUIID here is what GoToStastistics checks afterwards.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        
        FullScreenMaskManager.Instance.Hide();
        //教学中第一章特殊需求
        if(Teach.Instance.CurTeachStatus < 33)
        {
            AndroidTouch.Instance.IsCanControol = false;
        }
        Sound.Instance.PlayAudioByName("10");
        UI_MainMenu.Instance.Task1();
        // Destroy removes the parent object at the end of the frame, so the calls below still run
        // on this instance.
        Destroy(transform.parent.gameObject);
        
        // count from Build makes ShowFlash run only when an area was opened while the panel was
        // up.
        if(count == 1)
        {
            UI_MainMenu.Instance.ShowFlash();
            count = 0;
        }
        UI_MainMenu.Instance.FamilyTag();
    }
    /// <summary>
    /// 跳转统计界面
    /// </summary>
    public void GoToStastistics()
    {
        //教学第一章2个教学阶段仍关闭
        if(Teach.Instance.CurTeachStatus < 33)
        {
            return;
        }
        Back();
        // Back sets OpenUIID to -1, so a different value here means something it called asked for
        // another screen first, and that request is left alone.
        if(UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        UICalledManager.Instance.OpenUIID = 17;
    }
}
