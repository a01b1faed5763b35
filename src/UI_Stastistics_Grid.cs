using CognitioConsulting.Numerics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the statistics panel: an open area's name (GameData.AreaName), its current item
/// (ItemName, which the area panel keeps), its item icon and its profit per minute, the area's
/// share of GameData.ProfitPerMin.
/// </summary>
public class UI_Stastistics_Grid : MonoBehaviour {

    public Text areaName;
    public Text itemName;
    public Image icon;
    public Text profitPerMin;

    public void Show(int i)
    {
        areaName.text = GameData.instance.AreaName[i];
        itemName.text = GameData.instance.ItemName[i];
        icon.sprite = GameData.instance.StastisticsSprite[i];
        profitPerMin.text = FormatChange.instance.NumberFormatChange(((BigDecimal)GameData.instance.AreaProfit[i] * (BigDecimal)GameData.instance.CustomerCapacity[i]).GetWholePart().ToString());
    }
}
