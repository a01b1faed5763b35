using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The banner over the main screen: it keeps showing the cash, the diamonds and the profit per
/// minute in the game's number format.
/// </summary>
public class UI_ProfitBanner : MonoBehaviour
{
    public static UI_ProfitBanner instance;
    public Text cashText;
    public Text diamondText;
    public Text profitText;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        cashText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Cash.ToString());
        diamondText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Diamond.ToString());
        profitText.text = FormatChange.instance.NumberFormatChange(GameData.instance.ProfitPerMin().ToString());
    }
}
