/*
 * The tutorial dialog (Prefabs/UI/Teach/UI_Teach), made by UICalledManager.CallTeach. It shows the
 * step's text and the guide's face from teach.json. A tap on it (its Button calls Click) goes on at
 * a step that only talks, opens the panel a step points at, and does nothing at a step that waits
 * for an action in a panel. A newer dialog replaces an older one.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Teach : MonoBehaviour
{
    public static UI_Teach Instance;

    public Text dialogText;
    public Image face;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }
        Instance = this;
    }

    public void ShowDialog(int step)
    {
        dialogText.text = GameData.Instance.DialogText[step];
        face.sprite = Resources.Load<Sprite>("Texture/UI/Teach/face" + GameData.Instance.FaceExpression[step]);
    }

    /// <summary>
    /// The step's action is done: the dialog closes and the tutorial goes on to the next step.
    /// </summary>
    public void Close()
    {
        Destroy(gameObject);
        Teach.Instance.Next();
    }

    public void Click()
    {
        switch (Teach.Instance.CurTeachStatus)
        {
            case 8:
                // Opens area 1; CallArea moves the tutorial on.
                UICalledManager.Instance.CallArea(0);
                break;
            case 13:
                UICalledManager.Instance.CallParking();
                Close();
                break;
            case 22:
                UICalledManager.Instance.CallCashier();
                Close();
                break;
            case 29:
            case 36:
                UICalledManager.Instance.CallOffice();
                Close();
                break;
            case 34:
            case 40:
                // Free play until the cash target: the dialog only goes away.
                Destroy(gameObject);
                break;
            case 9:
            case 11:
            case 20:
            case 24:
            case 25:
            case 37:
            case 38:
            case 44:
            case 48:
                break;
            default:
                Close();
                break;
        }
    }
}
