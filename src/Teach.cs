/*
 * Holds the tutorial step on the persistent LoadData object. Steps 0 to 48 each have a dialog
 * (UI_Teach); 49 means the tutorial is over. A step ends with a tap on its dialog or with the
 * action whose code closes the dialog (UI_Teach.Close), which moves on to the next step.
 */
using UnityEngine;

public class Teach : MonoBehaviour
{
    public static Teach Instance;

    // Steps at which closing the parking panel leaves touch control on.
    public enum Status { ONTEACH9 = 34, ONTEACH30 = 40, ONTEACH35 = 49 }

    public int CurTeachStatus { get; set; }

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        // Moving to the new city (MarketManager.updateCity) sets step 49 directly.
        if (CurTeachStatus == 49 && MarketManager.Instance != null && MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            SetStatus(49, 0);
        }
    }

    /// <summary>
    /// Moves the tutorial to step and saves it. show 1 opens the step's dialog now; 0 leaves it to
    /// the step's own event (the first shopper shows step 2). The step never goes back, so a late
    /// call for an earlier step does nothing. Touch control is on only at the free-play steps.
    /// </summary>
    public void SetStatus(int step, int show)
    {
        if (step < CurTeachStatus)
        {
            return;
        }
        CurTeachStatus = step;
        GameData.Instance.WriteTeachStatus();
        AndroidTouch.Instance.IsCanControol = step == 34 || step == 40 || step == 49;
        if (step == 8)
        {
            // The camera leaves the first shopper for the first shop, and the cars come again.
            MarketManager.Instance.FindShop0();
            FamilyManager.Instance.ControlFirstCusmoter(true);
        }
        if (step == 49)
        {
            MarketManager.Instance.IsStartNewCityTeach = 0;
            UI_MainMenu.Instance.TeachEnd();
            return;
        }
        if (show == 1)
        {
            MarketManager.Instance.ShowNextDialog();
        }
    }

    /// <summary>
    /// Goes on to the next step. Leaving step 1 starts the cars, trucks and events, as
    /// MarketManager.Awake does for a started game, and step 2 waits for the first shopper.
    /// </summary>
    public void Next()
    {
        if (CurTeachStatus == 1)
        {
            FamilyManager.Instance.CreatorFamily();
            VipCarManager.Instance.VipCarGo();
            TruckManager.Instance.AddTruckRepeat();
            UI_MainMenu.Instance.StartEvent();
            SetStatus(2, 0);
            return;
        }
        SetStatus(CurTeachStatus + 1, 1);
    }
}
