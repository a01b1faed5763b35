/// <summary>
/// Analytics event ids sent through SDKManager.UmengEventSDK; the fast-cashier reward is event 2,
/// as GameData.UmengFastCashier counts it.
/// </summary>
public enum UmengEvents
{
    EVENT_FAST_CASH_BUTTONCLICKS = 2
}
