/*
 * Holds the shared state of a platform SDK bridge and declares each SDK entry point as a virtual
 * no-op that platform subclasses override. Subclasses gate their calls on CheckIsInitSDK, which
 * reads platformId. platformId starts at 1, so that check passes until SetPlatformId stores 0.
 * Subclasses record the index of a payment or ad in payIndex or adIndex, and the PAY_ and LOOKAD_
 * constants name such index values.
 */
using System.Text.RegularExpressions;

public class SDKBase
{
	public virtual void Init()
	{
	}

	public virtual void Login()
	{
	}

	public virtual void Logout()
	{
	}

	public virtual void SDKMoreGame()
	{
	}

	public virtual void SDKExit()
	{
	}

	public virtual void SDKShowMoreGame()
	{
	}

	public virtual void showAdReward(string payIndex)
	{
	}

	public virtual void showInterAd()
	{
	}

	public virtual void showBannerAd()
	{
	}

	public virtual void closeBannerAd()
	{
	}

	public virtual void AdReward()
	{
	}

	public virtual void Pay(string payIndex)
	{
	}

	public virtual void PaySuccess(int payIndex)
	{
	}

	public virtual void PayFail(int payIndex)
	{
	}

	public virtual void ShowToast(string talk)
	{
	}

	public virtual void LoginGame(string uid, string sid)
	{
	}

	public virtual void CreateRole(string uid, string sid, string roleId, string roleName)
	{
	}

	public virtual void UmengSDK(int level)
	{
	}

	public virtual void UmengEventSDK(string eventID, string times)
	{
	}

	public virtual void BirdSDK(int ID)
	{
	}

	/// <summary>
	/// Only a non-empty, all-digit string changes platformId. "0" stores 0 and turns CheckIsInitSDK
	/// false, while "" or "abc" leave the old value. A digit string past int.MaxValue makes
	/// int.Parse throw OverflowException.
	/// </summary>
	public void SetPlatformId(string platformIdStr)
	{
		if (string.IsNullOrEmpty(platformIdStr) || !this.IsNumber(platformIdStr))
		{
			return;
		}
		this.platformId = int.Parse(platformIdStr);
	}

	public int GetPlatformId()
	{
		return this.platformId;
	}

	/// <summary>
	/// Any nonzero id, including the default 1, counts as initialised.
	/// </summary>
	public bool CheckIsInitSDK()
	{
		return this.platformId != 0;
	}

	public string GetUid()
	{
		return this.uid;
	}

	public void SetUid(string uid)
	{
		this.uid = uid;
	}

	/// <summary>
	/// The pattern allows zero digits, so an empty string matches, and a null value makes
	/// Regex.IsMatch throw ArgumentNullException.
	/// </summary>
	public bool IsNumber(string value)
	{
		string pattern = "^\\d*$";
		return Regex.IsMatch(value, pattern);
	}

	public int adIndex;

	public int payIndex;

	public int pid;

	public int p_goodsId;

	public int p_BuyCount;

	public string PLAYFORM_ANDROID = "1";

	public string PLAYFORM_IOS = "2";

	protected int platformId = 1;

	private string uid = "";

	public string pname = "";

	public int item1_id;

	public int item1_rev_id;

	public int _purchaseID;

	public string tempAdType = "";

	public const int PAY_60DIAMOND = 0;

	public const int PAY_340DIAMOND = 1;

	public const int PAY_460DIAMOND = 2;

	public const int PAY_770DIAMOND = 3;

	public const int PAY_1200DIAMOND = 4;

	public const int PAY_1700DIAMOND = 5;

	public const int PAY_2700DIAMOND = 6;

	public const int PAY_VIP = 7;

	public const int PAY_BUJI = 8;

	public const int PAY_SHENZHUANG = 9;

	public const int PAY_SHENQI = 10;

	public const int PAY_ZHONGWUQI = 11;

	public const int PAY_JIQIREN = 12;

	public const int PAY_GUANKAFUHUO = 13;

	public const int PAY_YINSEKUANGSHA = 14;

	public const int PAY_HANSHUANG = 15;

	public const int PAY_QISHI = 16;

	public const int PAY_XINBING = 17;

	public const int LOOKAD_0 = 0;

	public const int LOOKAD_1 = 1;

	public const int LOOKAD_2 = 2;

	public const int LOOKAD_3 = 3;

	public const int LOOKAD_4 = 4;

	public const int LOOKAD_5 = 5;

	public const int LOOKAD_6 = 6;

	public const int LOOKAD_7 = 7;
}
