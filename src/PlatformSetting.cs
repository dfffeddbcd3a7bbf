using Newtonsoft.Json;
using UnityEngine;

public enum PlatformItemType
{
	YiDong,
	DianXin,
	LianTong,
}

public enum PayVersionItemType
{
	ZhengShi,
	ShenHe,
	GuangDian,
}

/// <summary>
/// The carrier and pay version this build is for, from Data/PlatformSetting.
/// </summary>
public class PlatformSetting : SingletonBase<PlatformSetting>
{
	public PlatformItemType PlatformType;
	public PayVersionItemType PayVersionType;
	public string PayButtonText;

	public PlatformSetting()
	{
		JsonConvert.PopulateObject(Resources.Load<TextAsset>("Data/PlatformSetting").text, this);
	}
}

public static class AutoGiftChecker
{
	/// <summary>
	/// Builds without auto gifts hide the buy button's halo; this one shows it.
	/// </summary>
	public static bool IsNoAutoGiftVer = false;
}
