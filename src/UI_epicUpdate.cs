using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gem-upgrade panel (UICalledManager.CallEpicUpdate). The code holds no price or purchase for
/// the gem upgrades, so it shows the grades GameData.epicTimes holds and what each does where the
/// code reads it, and closes.
/// </summary>
public class UI_epicUpdate : MonoBehaviour
{
    public Text epicText;

    void Start()
    {
        int[] e = GameData.instance.epicTimes;
        string s = "收银速度 +" + e[13] * 5 + "%\n收银员升级费用 -" + e[16] * 2 + "%\n全部利润 +" + e[18] + "%";
        for (int i = 0; i < 11; i++)
        {
            s += "\n" + GameData.instance.AreaName[i] + ": 服务 x" + (1 + e[i + 2]) + ", 升级费用 -" + e[20 + i] * 2 + "%";
        }
        epicText.text = s;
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
