using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Role panel (prefab UI_CreateRole): the player picks male (Sex 1) or female (Sex 2) and a name.
/// Confirm refuses a missing choice or an empty name; otherwise it saves sex, name and launch 1,
/// then loads "MainGame 1" (first run, in the "CreateRole" scene) or, when MarketManager opened the
/// panel for an old save, closes back to the market.
/// </summary>
public class UI_CreateRole : MonoBehaviour
{
    public Text nameText;
    private int sex;
    private string roleName = "";

    public void ChooseMale()
    {
        sex = 1;
    }

    public void ChooseFemale()
    {
        sex = 2;
    }

    public void SetName(string name)
    {
        roleName = name.Trim();
        nameText.text = roleName;
    }

    public void Confirm()
    {
        if (sex == 0 || roleName == "")
            return;
        GameData.Instance.Sex = sex;
        GameData.Instance.WriteSex();
        GameData.Instance.Name = roleName;
        GameData.Instance.WriteName();
        GameData.Instance.launch = 1;
        GameData.Instance.WriteLaunch();
        if (MarketManager.Instance == null)
        {
            UICalledManager.Instance.CallLoad();
        }
        else
        {
            UICalledManager.Instance.OpenUIID = -1;
            AndroidTouch.Instance.IsCanControol = true;
            FullScreenMaskManager.Instance.Hide();
            UI_MainMenu.Instance.Task1();
            Sound.Instance.PlayAudioByName("10");
        }
        Destroy(gameObject);
    }
}
