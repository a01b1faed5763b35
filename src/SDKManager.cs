using UnityEngine;

/// <summary>
/// The game's one door to the platform SDK: on Android it talks to the activity through
/// SDKForAndroid, everywhere else through SDKForDestop. The activity reports a finished ad or
/// payment by sending PaySuccess to this object.
/// </summary>
public class SDKManager : MonoBehaviour
{
    public static SDKManager Instance;
    private SDKBase sdk;

    void Awake()
    {
        Instance = this;
        if (Application.platform == RuntimePlatform.Android)
        {
            sdk = new SDKForAndroid();
        }
        else
        {
            sdk = new SDKForDestop();
        }
    }

    public void BirdSDK(int id)
    {
        sdk.BirdSDK(id);
    }

    public void SDKExit()
    {
        sdk.SDKExit();
    }

    public void UmengSDK(int level)
    {
        sdk.UmengSDK(level);
    }

    public void UmengEventSDK(string eventID, string times)
    {
        sdk.UmengEventSDK(eventID, times);
    }

    public void PaySuccess(string payIndex)
    {
        sdk.PaySuccess(int.Parse(payIndex));
    }
}
