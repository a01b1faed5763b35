/*
 * Completes purchases and AD requests at once by calling PaySuccess locally. Reward-video requests
 * and toasts are only logged, SDKExit quits the application, and the account and more-game calls
 * do nothing.
 */
using UnityEngine;

public class SDKForDestop : SDKBase
{
	public SDKForDestop()
	{
	}

	public override void Init()
	{
	}

	public override void Login()
	{
	}

	public override void Logout()
	{
	}

	public override void BirdSDK(int ID)
	{
		this.payIndex = ID;
		this.PaySuccess(ID);
	}

	public override void Pay(string payIndex)
	{
		Debug.Log("Pay(string payIndex)");
		// No payment takes place, and a non-numeric payIndex makes int.Parse throw
		// FormatException.
		this.PaySuccess(int.Parse(payIndex));
	}

	public override void PaySuccess(int payIndex)
	{
		// Same dispatch as the Android build: cash for any index, then a screen reward for indices
		// 0 to 6.
		GameData.Instance.Addcash1(GameData.Instance.FixProfitPerMin());
		switch (payIndex)
		{
		case 0:
			UI_ExtraCustomer.instance.GetReward1();
			break;
		case 1:
			UI_Quick_checkOut.instance.WatchVideo1();
			break;
		case 2:
			FastCahier.instance.GetReward1();
			break;
		case 3:
			UI_VIP.instance.GetReward1();
			break;
		case 4:
			UIAdvertising.instance.VideoClick1();
			break;
		case 5:
			UI_OtherAdvertise.instance.GetReward1();
			break;
		case 6:
			UI_Offline.instance.GetTwoTimesProfit1();
			break;
		}
	}

	public override void showAdReward(string payIndex)
	{
		// Logs only, so no ad reward is granted here.
		Debug.Log("showAdReward(string payIndex)::" + payIndex);
	}

	public override void ShowToast(string talk)
	{
		Debug.Log(talk);
	}

	public override void SDKMoreGame()
	{
	}

	public override void SDKExit()
	{
		Application.Quit();
	}

	public override void SDKShowMoreGame()
	{
	}

	public override void LoginGame(string uid, string sid)
	{
	}

	public override void CreateRole(string uid, string sid, string roleId, string roleName)
	{
	}
}
