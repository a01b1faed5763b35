/*
 * Mission panel: Start reads mission.json from the streaming assets folder into a list of Task
 * records and shows the mission whose list index is GameData.instance.completeCount. The current
 * progress comes from a different game counter for each mission index, and the reward button is
 * enabled only once that progress reaches the mission's target. Claiming pays cash or diamonds,
 * then increments and saves completeCount and spawns a pooled reward effect. It then loads the
 * next mission and hides the panel. Two seconds later StopEff returns the effect to the pool and
 * destroys the panel. The rewardType field carries the current mission's reward kind between
 * loadMissionData, GetReward and GetMoneyEffect.
 */
using LitJson;
using System.Numerics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Vector3 = UnityEngine.Vector3;
using UnityEngine.UI;

public class UI_Task : MonoBehaviour
{
    public Text profitPerSecText;
    public Text profitText;
    public Text diamondText;
    public Button goToStore;
    public Button back;
    /// <summary>
    /// Holds the spawned reward effect so that StopEff can despawn that same instance two seconds
    /// later.
    /// </summary>
    private Transform scattersMoney;

    public Transform ScattersMoney
    {
        get { return scattersMoney; }
        set { scattersMoney = value; }
    }

    public Slider slider;
    public Text taskName;
    public Text taskDescription;
    public Text minText;
    public Text maxText;
    public Image rewardImage;
    public Image state;
    public Text rewardNum;
    public Button getReward;
    public Sprite imcompleteSprite;
    /// <summary>
    /// Start fills this with the target read from maxText's scene text, before loadMissionData
    /// overwrites that text.
    /// </summary>
    public int value;
    /// <summary>
    /// Reward kind of the shown mission, copied from REWARDTYPE by loadMissionData: 1 pays cash and
    /// any other value pays diamonds.
    /// </summary>
    public int rewardType;
    /// <summary>
    /// Missions in the order they appear in the JSON file; the list position, not the Task ID, is
    /// matched against completeCount.
    /// </summary>
    public List<Task> datalist = new List<Task>();
    public Sprite completeSprite, type1Img, type2Img, completeLogo, imcompleteLogo;
    public JsonData TaskData;
    /// <summary>
    /// IsComplete shows this object only while the current mission is complete and hides it
    /// otherwise.
    /// </summary>
    public GameObject task; //本句不能删

    void Update()
    {
        // Checked every frame, so the panel closes as soon as the new-city tutorial flag becomes
        // 1; Close destroys the panel, so the check does not repeat on later frames.
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Close();
        }
    }

    void Start()
    {
        // StartCoroutine runs Init up to its first yield before it returns, and Init spins until
        // the download is done, so TaskData is already filled when TraversaTaskData reads it on
        // the next line.
        StartCoroutine(Init());
        TraversaTaskData();
        // maxText must hold integer text here, or int.Parse throws.
        if (value.ToString() != null)
        {
            value = int.Parse(maxText.text);
        }

        // The index is GameData.instance.completeCount; past the last mission nothing is loaded.
        loadMissionData(GameData.instance.completeCount);
        // When completeCount is past the last mission, loadMissionData returns early, so this call
        // is what puts the button into its incomplete state.
        IsComplete();
    }

    IEnumerator Init()
    {
        string str = Application.streamingAssetsPath + "/GameData/" + "mission" + ".json";
        string strJson = "";
        WWW www = new WWW(str);
        do
        {
            // 轮询
        } while (!www.isDone);
        strJson = www.text;

        TaskData = JsonMapper.ToObject(strJson);
        yield return 0;
    }

    public void TraversaTaskData()
    {
        // Each call appends to datalist, so a second call would add every mission again; the int
        // casts need the JSON fields to hold integer values.
        for (int i = 0; i < TaskData.Count; i++)
        {
            datalist.Add(new Task((int) TaskData[i]["id"], TaskData[i]["name"].ToString(),
                TaskData[i]["description"].ToString(), (int) TaskData[i]["value"], (int) TaskData[i]["reward"],
                (int) TaskData[i]["rewardType"]));
        }
    }

    public void OnEnable()
    {
        // Covers the screen behind the panel while it is open; Close and GetMoneyEffect hide the
        // mask again.
        FullScreenMaskManager.Instance.Show(new Color(3/255f,173/255f,156/255f),Color.white);
    }

    public bool IsComplete()
    {
        // Everything is first reset to hidden and disabled, then one of the two branches sets the
        // final button state.
        task.SetActive(false);
        getReward.enabled = false;
        // 更换按钮贴图，并改变按钮大小
        getReward.image.SetNativeSize();
        // Complete when the current stat, in minText, reaches the target, in maxText; both must
        // hold integer text. Once every mission is claimed, none is left to complete.
        if (GameData.instance.completeCount < datalist.Count && int.Parse(minText.text) >= int.Parse(maxText.text))
        {
            getReward.enabled = true;
            getReward.image.sprite = completeSprite;
            getReward.image.SetNativeSize();
            state.sprite = completeLogo;
            task.SetActive(true);
            getReward.GetComponent<Image>().SetNativeSize();
            return true;
        }
        else
        {
            getReward.enabled = false;
            getReward.image.sprite = imcompleteSprite;
            getReward.image.SetNativeSize();
            state.sprite = imcompleteLogo;
            getReward.GetComponent<Image>().SetNativeSize();
            return false;
        }
    }

    public void GetMoneyEffect()
    {
        // rewardType still belongs to the claimed mission here, because GetReward calls this
        // before loadMissionData replaces it.
        if (rewardType == 1)
        {
            ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
        }
        else
        {
            ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        }

        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        // Places the effect at the world point under the screen's centre.
        ScattersMoney.position =
            Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.transform.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        // GetReward has already incremented completeCount, so subtracting 1 selects the mission
        // just claimed. This needs completeCount to be at least 1, or the index is -1.
        var rewardText = FormatChange.instance.NumberFormatChange(
            datalist[GameData.instance.completeCount - 1].REWARD.ToString());
        ScattersMoney.transform.Find("Money").GetComponent<TMPro.TextMeshPro>().text = rewardText;
        // Releases the UI lock and re-enables touch control, the same two steps as in Close and
        // GoToStore.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;

        FullScreenMaskManager.Instance.Hide();
        // The call is by name, so renaming StopEff would silently stop the effect from being
        // despawned and the panel from being destroyed.
        Invoke("StopEff",2f);
    }

    public void StopEff()
    {
        // The spawned effect goes back to the pool, and the panel itself is destroyed here.
        VipCarManager.Instance.Spawnpool.Despawn(ScattersMoney);
        Destroy(gameObject);
    }

    /// <summary>
    /// Returns its argument unchanged; it neither reads nor sets the rewardType field.
    /// </summary>
    public int RewardType(int rewardType)
    {
        return rewardType;
    }

    public void GetReward()
    {
        getReward.image.SetNativeSize();
        // IsComplete re-checks the displayed progress against the target, so a press pays only
        // while a mission remains and its target is met; it also refreshes the button visuals.
        if (IsComplete())
        {
            if (rewardType == 1)
            {
                // Runs before the increment, so it pays the current mission. Example:
                // completeCount 2 pays datalist[2].REWARD, then completeCount becomes 3, and the
                // effect text shows datalist[2].REWARD.
                GameData.instance.AddCash((BigInteger) datalist[GameData.instance.completeCount].REWARD);
            }
            else
            {
                GameData.instance.AddDiamond(datalist[GameData.instance.completeCount].REWARD);
            }

            Sound.Instance.PlayAudioByName("8");
            getReward.enabled = false;
            getReward.image.sprite = imcompleteSprite;
            getReward.image.SetNativeSize();
            state.sprite = imcompleteLogo;
            // The count is saved before the effect and the next load, because both of those read
            // the new value.
            GameData.instance.completeCount++;
            GameData.instance.WriteCompleteCount();
            // Must stay before loadMissionData, which overwrites rewardType with the next
            // mission's kind.
            GetMoneyEffect();
            loadMissionData(GameData.instance.completeCount);
            UI_MainMenu.Instance.OriginState();
            UI_MainMenu.Instance.Task1();
            // The panel is only deactivated here; StopEff destroys it after the two-second delay.
            gameObject.SetActive(false);
        }

        getReward.image.SetNativeSize();
    }

    /// <summary>
    /// The parameter is used only for the bounds check; the body reads
    /// GameData.instance.completeCount directly, and both callers pass that same value.
    /// </summary>
    public void loadMissionData(int completeCount)
    {
        // Past the last mission there is none to show.
        if (completeCount >= datalist.Count)
        {
            return;
        }
        // JudgementTaskNumber also writes minText itself; the assignment here stores the same
        // string.
        minText.text = JudgementTaskNumber(GameData.instance.completeCount);
        taskName.text = datalist[GameData.instance.completeCount].NAME;
        taskDescription.text = datalist[GameData.instance.completeCount].DES;
        maxText.text = datalist[GameData.instance.completeCount].VALUE.ToString();
        // Both texts must parse as integers. Example: VALUE 10 with current progress 4 gives a
        // slider at 4 of 10.
        slider.maxValue = int.Parse(maxText.text);
        slider.value = int.Parse(minText.text);
        rewardNum.text = datalist[GameData.instance.completeCount].REWARD.ToString();
        rewardType = datalist[GameData.instance.completeCount].REWARDTYPE;
        if (rewardType == 1)
        {
            rewardImage.sprite = type1Img;
            rewardImage.SetNativeSize();
            rewardImage.SetNativeSize();
        }
        else
        {
            rewardImage.sprite = type2Img;
            rewardImage.SetNativeSize();
            rewardImage.SetNativeSize();
        }

        // Updates the button and the state logo for the newly loaded mission.
        IsComplete();
    }

    public string JudgementTaskNumber(int count)
    {
        // The switch reads GameData.instance.completeCount and ignores count. Each case writes the
        // progress string into minText and also returns it. Where a case compares a pair of
        // counters, it shows the larger one. Example for case 0: itemCurrentLevel[0] = 3 and
        // itemCurrentLevel1[0] = 5 give "5".
        switch (GameData.instance.completeCount)
        {
            case 0:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0]
                    ? GameData.instance.itemCurrentLevel[0].ToString()
                    : GameData.instance.itemCurrentLevel1[0].ToString();
            case 1:
                // Progress here is the served count of area 0; case 23 reads area 7 in the same
                // way.
                return minText.text = GameData.instance.AreaServerdNum[0].ToString();
            case 2:
                return minText.text = GameData.instance.TrackNum.ToString();
            case 3:
                return minText.text = ParkingData.parkingData.currentGrade > GameData.instance.parkingGrade
                    ? ParkingData.parkingData.currentGrade.ToString()
                    : GameData.instance.parkingGrade.ToString();
            case 4:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 5:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0]
                    ? GameData.instance.itemCurrentLevel[0].ToString()
                    : GameData.instance.itemCurrentLevel1[0].ToString();
            case 6:
                return minText.text = GameData.instance.itemCurrentLevel[1] > GameData.instance.itemCurrentLevel1[1]
                    ? GameData.instance.itemCurrentLevel[1].ToString()
                    : GameData.instance.itemCurrentLevel1[1].ToString();
            case 7:
                return minText.text = ParkingData.parkingData.currentGrade > GameData.instance.parkingGrade
                    ? ParkingData.parkingData.currentGrade.ToString()
                    : GameData.instance.parkingGrade.ToString();
            case 8:
                // Reads the customer count of the shop at a fixed position in MarketManager's
                // ShopList; cases 10, 20 and 29 use positions 0, 3 and 8.
                return minText.text = MarketManager.Instance.ShopList[1].GetComponent<Shop>().GetShopCustomerNum()
                    .ToString();
            case 9:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0]
                    ? GameData.instance.itemCurrentLevel[0].ToString()
                    : GameData.instance.itemCurrentLevel1[0].ToString();
            case 10:
                return minText.text = MarketManager.Instance.ShopList[0].GetComponent<Shop>().GetShopCustomerNum()
                    .ToString();
            case 11:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 12:
                return minText.text = GameData.instance.TrackNum.ToString();
            case 13:
                return minText.text = ParkingData.parkingData.currentGrade > GameData.instance.parkingGrade
                    ? ParkingData.parkingData.currentGrade.ToString()
                    : GameData.instance.parkingGrade.ToString();
            case 14:
                return minText.text = GameData.instance.itemCurrentLevel[2] > GameData.instance.itemCurrentLevel1[2]
                    ? GameData.instance.itemCurrentLevel[2].ToString()
                    : GameData.instance.itemCurrentLevel1[2].ToString();
            case 15:
                return minText.text = GameData.instance.itemCurrentLevel[1] > GameData.instance.itemCurrentLevel1[1]
                    ? GameData.instance.itemCurrentLevel[1].ToString()
                    : GameData.instance.itemCurrentLevel1[1].ToString();
            case 16:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0]
                    ? GameData.instance.itemCurrentLevel[0].ToString()
                    : GameData.instance.itemCurrentLevel1[0].ToString();
            case 17:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 18:
                // Progress here is GameData's CityCounter; cases 26, 31 and 36 read the same
                // value.
                return minText.text = GameData.instance.CityCounter.ToString();
            case 19:
                return minText.text = GameData.instance.itemCurrentLevel[3] > GameData.instance.itemCurrentLevel1[3]
                    ? GameData.instance.itemCurrentLevel[3].ToString()
                    : GameData.instance.itemCurrentLevel1[3].ToString();
            case 20:
                return minText.text = MarketManager.Instance.ShopList[3].GetComponent<Shop>().GetShopCustomerNum()
                    .ToString();
            case 21:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 22:
                return minText.text = GameData.instance.AreaServerdNum[0].ToString();
            case 23:
                return minText.text = GameData.instance.AreaServerdNum[7].ToString();
            case 24:
                return minText.text = GameData.instance.TrackNum.ToString();
            case 25:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 26:
                return minText.text = GameData.instance.CityCounter.ToString();
            case 27:
                return minText.text = GameData.instance.itemCurrentLevel[6] > GameData.instance.itemCurrentLevel1[6]
                    ? GameData.instance.itemCurrentLevel[6].ToString()
                    : GameData.instance.itemCurrentLevel1[6].ToString();
            case 28:
                return minText.text = GameData.instance.itemCurrentLevel[5] > GameData.instance.itemCurrentLevel1[5]
                    ? GameData.instance.itemCurrentLevel[5].ToString()
                    : GameData.instance.itemCurrentLevel1[5].ToString();
            case 29:
                return minText.text = MarketManager.Instance.ShopList[8].GetComponent<Shop>().GetShopCustomerNum()
                    .ToString();
            case 30:
                return minText.text = GameData.instance.itemCurrentLevel[1] > GameData.instance.itemCurrentLevel1[1]
                    ? GameData.instance.itemCurrentLevel[1].ToString()
                    : GameData.instance.itemCurrentLevel1[1].ToString();
            case 31:
                return minText.text = GameData.instance.CityCounter.ToString();
            case 32:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 33:
                return minText.text = GameData.instance.itemCurrentLevel[7] > GameData.instance.itemCurrentLevel1[7]
                    ? GameData.instance.itemCurrentLevel[7].ToString()
                    : GameData.instance.itemCurrentLevel1[7].ToString();
            case 34:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            case 35:
                return minText.text = GameData.instance.itemCurrentLevel[8] > GameData.instance.itemCurrentLevel1[8]
                    ? GameData.instance.itemCurrentLevel[8].ToString()
                    : GameData.instance.itemCurrentLevel1[8].ToString();
            case 36:
                return minText.text = GameData.instance.CityCounter.ToString();
            case 37:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1
                    ? GameData.instance.CounterNum.ToString()
                    : GameData.instance.CounterNum1.ToString();
            // Past the last mapped mission this returns null; loadMissionData does not call it past
            // the data file's last mission.
            default:
                return null;
        }
    }

    public void GoToStore()
    {
        // Only releases the UI lock and touch control; the panel and the mask stay as they are.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
    }

    /// <summary>
    /// Releases the UI lock and touch control, hides the mask, plays a sound, refreshes the main
    /// menu, then destroys the panel without paying anything.
    /// </summary>
    public void Close()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;

        FullScreenMaskManager.Instance.Hide();
        Sound.Instance.PlayAudioByName("10");
        UI_MainMenu.Instance.Task1();
        Destroy(gameObject);
    }
}

/// <summary>
/// One mission row from mission.json: VALUE is the target that the progress in minText must reach,
/// REWARD is the amount paid, and REWARDTYPE selects cash (1) or diamonds (any other value).
/// </summary>
public class Task
{
    public int ID { get; set; }
    public string NAME { get; set; }
    public string DES { get; set; }
    public int VALUE { get; set; }
    public int REWARD { get; set; }
    public int REWARDTYPE { get; set; }

    public Task(int _id, string _name, string _des, int _value, int _reward, int _rewardType)
    {
        ID = _id;
        NAME = _name;
        DES = _des;
        VALUE = _value;
        REWARD = _reward;
        REWARDTYPE = _rewardType;
    }
}
