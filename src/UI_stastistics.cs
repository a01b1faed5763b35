using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The statistics panel (UICalledManager.CallStastistics): one row (a clone of grid) per open area
/// and the market's total profit per minute.
/// </summary>
public class UI_stastistics : MonoBehaviour
{
    public GameObject grid;
    public Transform content;
    public Text totalText;

    void Start()
    {
        for (int i = 0; i < GameData.instance.CounterNum; i++)
        {
            GameObject row = Instantiate(grid, content);
            row.name = "grid" + i;
            row.SetActive(true);
            row.GetComponent<UI_Stastistics_Grid>().Show(i);
        }
        totalText.text = FormatChange.instance.NumberFormatChange(GameData.instance.ProfitPerMin().ToString());
    }

    public void Back()
    {
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.Task1();
        Destroy(gameObject);
    }
}
