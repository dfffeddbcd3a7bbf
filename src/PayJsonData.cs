/*
 * Reads the Data/PayJsonData text asset into this object's public fields when it is constructed,
 * which SingletonBase does on the first Instance read, and answers the gift popup's lookups from
 * it. Gifts maps each PayType, keyed by name in the JSON, to a GiftConfig whose fields match its
 * keys. Colors and vectors are read as objects of their fields r, g, b, a and x, y, z. Every
 * per-gift getter indexes Gifts directly, so a PayType absent from the file throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// The gift popups' texts and looks, from Data/PayJsonData, one entry per PayType name.
/// </summary>
public class PayJsonData : SingletonBase<PayJsonData>
{
	public class GiftConfig
	{
		public string Title, HintText1, HintText2, DescText1, DescText2, ButtonText, CloseBtSprite;
		public bool HintText1Active, HintText2Active, DescText1Active, DescText2Active, NeedShowCancelBt;
		public int Hint1FontSize, Hint2FontSize;
		public Color HintText1Color, HintText2Color, HintText1ShadowColor, HintText2ShadowColor, HintText1OutlineColor, HintText2OutlineColor;
		public Vector3 CloseBtScale, NowBuyOnClickArea;
		public PlayerData.ItemType[] Items;
		public int[] ItemCounts;
	}

	/// <summary>
	/// Absent keys leave these false, because the JSON only overwrites what it names.
	/// </summary>
	public bool IsJsonCtrlBt;
	public bool HintTextDependOnBt;
	/// <summary>
	/// Stays null if the JSON has no Gifts, and then every per-gift getter throws
	/// NullReferenceException.
	/// </summary>
	public Dictionary<PayType, GiftConfig> Gifts;

	public PayJsonData()
	{
		// PopulateObject fills this existing instance rather than building a new one; a missing
		// asset makes this line throw, so the first Instance read fails.
		JsonConvert.PopulateObject(Resources.Load<TextAsset>("Data/PayJsonData").text, this);
	}

	public bool GetIsJsonCtrlBt() { return IsJsonCtrlBt; }
	public bool GetHintTextDependOnBt() { return HintTextDependOnBt; }
	public string GetGiftTitle(PayType payType) { return Gifts[payType].Title; }
	/// <summary>
	/// The gift's button caption; the second argument is not used by these captions.
	/// </summary>
	public string GetButtonText(PayType payType, float cost) { return Gifts[payType].ButtonText; }
	public string GetHintText1(PayType payType) { return Gifts[payType].HintText1; }
	public string GetHintText2(PayType payType) { return Gifts[payType].HintText2; }
	public bool GetHintText1ActiveState(PayType payType) { return Gifts[payType].HintText1Active; }
	public bool GetHintText2ActiveState(PayType payType) { return Gifts[payType].HintText2Active; }
	public int GetHint1FontSize(PayType payType) { return Gifts[payType].Hint1FontSize; }
	public int GetHint2FontSize(PayType payType) { return Gifts[payType].Hint2FontSize; }
	public Color GetHintText1Color(PayType payType) { return Gifts[payType].HintText1Color; }
	public Color GetHintText2Color(PayType payType) { return Gifts[payType].HintText2Color; }
	public Color GetHintText1ShadowColor(PayType payType) { return Gifts[payType].HintText1ShadowColor; }
	public Color GetHintText2ShadowColor(PayType payType) { return Gifts[payType].HintText2ShadowColor; }
	public Color GetHintText1OutlineColor(PayType payType) { return Gifts[payType].HintText1OutlineColor; }
	public Color GetHintText2OutlineColor(PayType payType) { return Gifts[payType].HintText2OutlineColor; }
	public string GetDescText1(PayType payType) { return Gifts[payType].DescText1; }
	public string GetDescText2(PayType payType) { return Gifts[payType].DescText2; }
	public bool GetDescText1ActiveState(PayType payType) { return Gifts[payType].DescText1Active; }
	public bool GetDescText2ActiveState(PayType payType) { return Gifts[payType].DescText2Active; }
	public string GetCloseBtSprite(PayType payType) { return Gifts[payType].CloseBtSprite; }
	public Vector3 GetCloseBtScale(PayType payType) { return Gifts[payType].CloseBtScale; }
	public Vector3 GetNowBuyOnClickArea(PayType payType) { return Gifts[payType].NowBuyOnClickArea; }
	public bool GetNeedShowCancelBt(PayType payType) { return Gifts[payType].NeedShowCancelBt; }
	/// <summary>
	/// Returns the stored array itself, so changing its elements changes what later calls return.
	/// </summary>
	public PlayerData.ItemType[] GetGiftItemsTypeArr(PayType payType) { return Gifts[payType].Items; }
	public int[] GetGiftItemsCountsArr(PayType payType) { return Gifts[payType].ItemCounts; }
}
