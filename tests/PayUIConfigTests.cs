/*
 * Tests PayUIConfigurator.PayUIConfig, which fills a pay popup for a PayType. It sets the title,
 * the two hints, the descriptions, the buy, cancel and close buttons, and reports through a
 * callback whether cancel is shown. Config passes the scene's widgets and lets a test swap the
 * description meshes for null. Dispose restores the version, platform caption and json button flag
 * that the theory changes, since these settings are singletons shared across tests.
 */
using System;
using UnityEngine;
using Xunit;

public class PayUIConfigTests : IDisposable
{
	Scene scene = new Scene();
	/// <summary>
	/// Stays null until the callback runs, so Assert.True or Assert.False on it also fails when the
	/// callback is never called.
	/// </summary>
	bool? cancelShown;

	public void Dispose()
	{
		PlatformSetting.Instance.PayVersionType = PayVersionItemType.ZhengShi;
		PlatformSetting.Instance.PayButtonText = "确认支付";
		PayJsonData.Instance.IsJsonCtrlBt = true;
	}

	void Config(PayType payType, EasyFontTextMesh desc1, EasyFontTextMesh desc2)
	{
		PayUIConfigurator.PayUIConfig(payType, scene.title, scene.hint1, scene.hint2, desc1, desc2, scene.getBt, scene.cancelBt, scene.closeBt, shown => cancelShown = shown);
	}

	string ButtonText()
	{
		// Reads the caption from the first EasyFontTextMesh under the buy button.
		return scene.getBt.GetComponentInChildren<EasyFontTextMesh>().text;
	}

	[Fact]
	public void FillsThePopupFromThePayJson()
	{
		Config(PayType.NewPlayerGift, scene.desc1, scene.desc2);
		Assert.Equal("回馈大礼包", scene.title.text);
		Assert.Equal("\"确认支付\"即可获得6元超值道具", scene.hint1.text);
		// Only the first hint gets a half-transparent shadow; the second has a fully transparent
		// one.
		Assert.Equal(0.5f, scene.hint1.ShadowColor.a);
		Assert.Equal(0f, scene.hint2.ShadowColor.a);
		Assert.Equal("炸弹x3", scene.desc2.text);
		Assert.Equal("btn_close", scene.closeBt.spriteName);
		Assert.Equal("确认支付", ButtonText());
		Assert.Equal(220f, scene.getBt.GetComponent<BoxCollider>().size.x);
		Assert.True(scene.cancelBt.activeSelf);
		Assert.True(scene.getBt.transform.Find("UI_libao01_hg").gameObject.activeSelf);
		Assert.True(cancelShown);
	}

	[Theory]
	[InlineData(PayVersionItemType.ShenHe, "确认支付", true, "6元购买")]
	[InlineData(PayVersionItemType.ZhengShi, "", true, "6元购买")]
	[InlineData(PayVersionItemType.ZhengShi, "0", true, "6元购买")]
	[InlineData(PayVersionItemType.ShenHe, "确认支付", false, "立即购买")]
	public void ButtonCaptionFallsBackFromThePlatformCaption(PayVersionItemType version, string platformText, bool jsonCtrlBt, string caption)
	{
		// Per the cases, the platform caption is used only in the ZhengShi version and only when
		// it is neither empty nor "0". Otherwise the caption comes from the IsJsonCtrlBt setting,
		// and hint1 quotes whichever caption wins.
		PlatformSetting.Instance.PayVersionType = version;
		PlatformSetting.Instance.PayButtonText = platformText;
		PayJsonData.Instance.IsJsonCtrlBt = jsonCtrlBt;
		Config(PayType.NewPlayerGift, null, null);
		Assert.Equal(caption, ButtonText());
		Assert.StartsWith("\"" + caption + "\"即可获得6元", scene.hint1.text);
	}

	[Fact]
	public void WithoutCancelTheBuyButtonIsCentredAndDescsMayBeNull()
	{
		// DoubleCoinGift has no cancel button, so the buy button moves to the centre at (0, -200,
		// 0) and takes its own sprite and outline colour.
		Config(PayType.DoubleCoinGift, null, null);
		Assert.False(scene.cancelBt.activeSelf);
		Assert.Equal(new Vector3(0, -200, 0).ToString(), scene.getBt.transform.localPosition.ToString());
		Assert.Equal("btn_gift_get", scene.getBt.GetComponentInChildren<tk2dSprite>().spriteName);
		Assert.Equal(42f / 255f, scene.getBt.GetComponentInChildren<EasyFontTextMesh>().OutlineColor.g, 4);
		Assert.False(cancelShown);
	}
}
