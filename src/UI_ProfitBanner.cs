using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The banner over the main screen: it keeps showing the cash, the diamonds and the profit per
/// minute in the game's number format. When the video boost (adTimes) or the city changes, the
/// open areas' profit is worked out again through their data classes before it is shown.
/// </summary>
public class UI_ProfitBanner : MonoBehaviour
{
    public static UI_ProfitBanner instance;
    public Text cashText;
    public Text diamondText;
    public Text profitText;
    private int boost, city;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (boost != GameData.instance.adTimes || city != GameData.instance.CityCounter)
        {
            boost = GameData.instance.adTimes;
            city = GameData.instance.CityCounter;
            UpdateAreaProfit();
        }
        cashText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Cash.ToString());
        diamondText.text = FormatChange.instance.NumberFormatChange(GameData.instance.Diamond.ToString());
        profitText.text = FormatChange.instance.NumberFormatChange(GameData.instance.ProfitPerMin().ToString());
    }

    private static void UpdateAreaProfit()
    {
        System.Action[] profit =
        {
            () => AgriculturalProductsData.agriculturalProductsData.Profit(), () => FruitData.fruitData.Profit(),
            () => ButcherData.butcherData.Profit(), () => SeafoodData.seafoodData.Profit(), () => DrinkData.drinkData.Profit(),
            () => CosmeticsData.cosmeticsData.Profit(), () => DressData.dressData.Profit(),
            () => ElectricApplianceData.electricApplianceData.Profit(), () => TelephoneData.telephoneData.Profit(),
            () => JewelryData.jewelryData.Profit(), () => VehicleData.vehicleData.Profit(),
        };
        for (int i = 0; i < GameData.instance.CounterNum; i++)
        {
            profit[i]();
        }
        GameData.instance.WriteAreaProfit();
    }
}
