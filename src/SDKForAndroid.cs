/*
 * Forwards SDK requests from C# to methods on the current Android activity through Unity's Java
 * bridge. The constructor captures the activity once. Every request then goes through Call, which
 * sends a Java method name plus arguments and logs instead of throwing when the Java side fails.
 * Login, payment, video-ad, exit and store calls are sent only while platformId is nonzero.
 * Banner, interstitial, toast, analytics and "AD" calls are sent unconditionally. PaySuccess adds
 * cash and dispatches a reward by index.
 */
using System;
using UnityEngine;

public class SDKForAndroid : SDKBase
{
	public SDKForAndroid()
	{
		// UnityPlayer.currentActivity is the running Unity activity, and every Java call in this
		// class targets it.
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		this.jo = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
	}

	/// <summary>
	/// Does nothing when jo is null. Any exception from the Java call is caught and logged as a
	/// warning, by message only.
	/// </summary>
	private void Call(string funcName, params object[] args)
	{
		try
		{
			if (this.jo != null)
			{
				this.jo.Call(funcName, args);
			}
		}
		catch (Exception ex)
		{
			Debug.LogWarning(ex.Message);
		}
	}

	public override void Init()
	{
	}

	public override void Login()
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("login", new object[0]);
		}
	}

	public override void Logout()
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("SDKLogout", new object[0]);
		}
	}

	/// <summary>
	/// int.Parse runs outside Call's try block, so a non-numeric payIndex throws FormatException
	/// before anything reaches Java. The parsed number is kept in payIndex, while Java receives the
	/// original string.
	/// </summary>
	public override void Pay(string payIndex)
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		int num = this.platformId;
		if (num != 0)
		{
			int payIndex2 = int.Parse(payIndex);
			this.payIndex = payIndex2;
			this.Call("pay", new object[]
			{
				payIndex
			});
		}
	}

	public override void showAdReward(string payIndex)
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		int num = this.platformId;
		if (num != 0)
		{
			int num2 = int.Parse(payIndex);
			this.adIndex = num2;
			this.Call("showVideoAd", new object[]
			{
				payIndex
			});
		}
	}

	public override void showInterAd()
	{
		this.Call("showInterAd", new object[0]);
	}

	public override void showBannerAd()
	{
		this.Call("showBannerAd", new object[0]);
	}

	public override void closeBannerAd()
	{
		this.Call("closeBannerAd", new object[0]);
	}

	public override void SDKMoreGame()
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("moreGame", new object[0]);
		}
	}

	public override void ShowToast(string talk)
	{
		this.Call("ShowToast", new object[]
		{
			talk
		});
	}

	/// <summary>
	/// The level is sent as its decimal string, e.g. 12 becomes "12".
	/// </summary>
	public override void UmengSDK(int level)
	{
		this.Call("UmengSDK", new object[]
		{
			level.ToString()
		});
	}

	public override void UmengEventSDK(string eventID, string times)
	{
		Debug.Log("C#进入统计");
		this.Call("UmengEventSDK", new object[]
		{
			eventID,
			times
		});
		Debug.Log("C#调用android统计成功");
	}

	public override void SDKExit()
	{
		Debug.Log("SDKExit?:::" + this.CheckIsInitSDK());
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("exit", new object[0]);
		}
	}

	public override void BirdSDK(int ID)
	{
		this.payIndex = ID;
		this.Call("AD", new object[]
		{
			ID
		});
	}

	public override void SDKShowMoreGame()
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("showMoreGame", new object[0]);
		}
	}

	public override void LoginGame(string uid, string sid)
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("SDKLoginGame", new object[]
			{
				uid,
				sid
			});
		}
	}

	public override void CreateRole(string uid, string sid, string roleId, string roleName)
	{
		if (!this.CheckIsInitSDK())
		{
			return;
		}
		if (this.platformId != 0)
		{
			this.Call("SDKCreateRole", new object[]
			{
				uid,
				sid,
				roleId,
				roleName
			});
		}
	}

	public override void PaySuccess(int payIndex)
	{
		// Every index first adds FixProfitPerMin to cash. Indices 0 to 6 then also trigger one
		// screen's reward, e.g. 3 calls UI_VIP's GetReward1, and any other index gets the cash
		// alone.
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

	private AndroidJavaObject jc;

	private AndroidJavaObject jo;
}
