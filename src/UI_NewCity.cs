using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The new-city panel (UICalledManager.CallNewCity): shows the next city's price; NewCity moves
/// there once GameData.CanLvCity, the tutorial's steps 44 to 48 ending with the move.
/// </summary>
public class UI_NewCity : MonoBehaviour
{
    public Text costText;

    void Start()
    {
        costText.text = GameData.Instance.CityCounter > 10 ? "已满级" : FormatChange.instance.NumberFormatChange(GameData.Instance.CityCost[GameData.Instance.CityCounter].ToString());
    }

    /// <summary>
    /// Counts and saves the new city, resets the market for it (UI_MainMenu.UpdateCity) and saves
    /// the reset state. An open tutorial dialog goes; the move itself ends the tutorial.
    /// </summary>
    public void NewCity()
    {
        if (!GameData.Instance.CanLvCity())
        {
            return;
        }
        if (UI_Teach.Instance != null)
        {
            Destroy(UI_Teach.Instance.gameObject);
        }
        GameData.Instance.CityCounter++;
        GameData.Instance.WriteMapTimes();
        // The new city starts with one open area, as updateCity starts it with one shop.
        GameData.Instance.CounterNum = 1;
        GameData.Instance.WriteCountNum();
        UI_MainMenu.Instance.UpdateCity();
        GameData.Instance.WriteAll();
        Close();
    }

    /// <summary>
    /// Stays open during the new-city tutorial (steps 41 to 48).
    /// </summary>
    public void Back()
    {
        if (Teach.Instance.CurTeachStatus > 40 && Teach.Instance.CurTeachStatus < 49)
        {
            return;
        }
        Close();
    }

    private void Close()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.Task1();
        Destroy(gameObject);
    }
}
