/*
 * Drives the boss gift popup through a shared Scene and checks what players see and what gets
 * logged. The constructor turns the guide off, selects level 3 and runs one frame. It then
 * captures console output and opens the popup, so every test starts with the popup shown and the
 * game paused. Tests press the popup, advance time or set the pay answer. They then check
 * visibility, position, pause state, saved prefs and the log text. Dispose restores the console
 * and the pay answer, because both are shared statics.
 */
using System;
using System.IO;
using PayBuild;
using UnityEngine;
using Xunit;

public class BossGiftTests : IDisposable
{
	Scene scene = new Scene();
	/// <summary>
	/// Receives everything written to Console after the constructor redirects it. Assertions only
	/// search it with Contains, so the order and count of log lines are not checked.
	/// </summary>
	StringWriter log = new StringWriter();
	TextWriter console = Console.Out;

	public BossGiftTests()
	{
		scene.ship.isGuideing = false;
		PlayerPrefs.SetInt("SelectedLevel", 3);
		// This frame runs before output is captured, so level setup output never reaches log.
		scene.Frame();
		Console.SetOut(log);
		GameUIManager.Instance.ShowModule(UISceneModuleType.BossGift);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		// AnswerPaidForTest lives on a singleton, so a paid answer left set would make later tests
		// buy the gift.
		PayBuildPayManage.Instance.AnswerPaidForTest = false;
	}

	void Charge(int presses)
	{
		// Each call is one press. In the tests, the tenth press shows the price, the eleventh asks
		// billing and the seventy-seventh closes the popup.
		for (int i = 0; i < presses; i++) scene.bossGift.OnClick();
	}

	void AssertClosedAndResumed()
	{
		Assert.False(scene.bossGift.gameObject.activeSelf);
		Assert.Equal(GlobalConst.LeftHidePos.x, scene.bossGift.transform.localPosition.x);
		Assert.False(GameData.Instance.IsPause);
	}

	[Fact]
	public void PopupPausesCountsDownThenClosesAndResumes()
	{
		Assert.True(GameData.Instance.IsPause);
		// After 4 of the 10 countdown seconds, the timer shows 6 left and the bar is 6/10 = 0.6
		// wide. Waiting 6.1 more seconds passes the full 10.
		scene.Wait(4f);
		Assert.Equal("06", scene.bossGift.timeText.text);
		Assert.Equal(0.6f, scene.bossGift.progress.bar.localScale.x, 1);
		Assert.Contains("State=弹出次数 Level=3", log.ToString());
		scene.Wait(6.1f);
		AssertClosedAndResumed();
	}

	[Fact]
	public void TenthPressShowsThePriceEleventhAsksBillingSeventySeventhCloses()
	{
		Charge(9);
		Assert.False(scene.bossGift.chargingInfo.gameObject.activeSelf);
		Charge(1);
		Assert.True(scene.bossGift.chargingInfo.gameObject.activeSelf);
		Assert.Equal("6元购买回馈大礼包并立即释放充能光波", scene.bossGift.chargingInfo.text);
		// The eleventh press logs a pay request. With AnswerPaidForTest still false, it logs a
		// failure and keeps the popup open; 66 more presses reach 77.
		Charge(1);
		Assert.False(scene.bossGift.chargingInfo.gameObject.activeSelf);
		Assert.Contains("Pay 001", log.ToString());
		Assert.Contains("State=付费失败次数", log.ToString());
		Assert.True(scene.bossGift.gameObject.activeSelf);
		Charge(66);
		AssertClosedAndResumed();
		Assert.Contains("State=点满次数", log.ToString());
	}

	[Fact]
	public void PaidGiftIsGrantedFiresTheUltimateAndKillsTheEnemies()
	{
		PayBuildPayManage.Instance.AnswerPaidForTest = true;
		// With a paid answer, the eleventh press closes the popup at once and applies the gift's
		// effects.
		Charge(11);
		AssertClosedAndResumed();
		Assert.Equal(PayType.DoubleCoinGift, PlayerData.Instance.GetBossGiftType());
		Assert.True(PlayerController.Instance.UltimateState);
		Assert.Empty(CreateEnemyManager.Instance.enemies);
		Assert.Contains("State=付费成功次数", log.ToString());
	}

	[Fact]
	public void PaidBossGiftGivesItsItems()
	{
		// Marks four items as already bought and reopens the popup, which makes the purchase log
		// pay id 005 instead of 001.
		foreach (string bought in new[] { "HuiKuiMiniGift", "ForeverDoubleCoin", "AoteBrother", "PetGift" }) PlayerPrefs.SetInt(bought, 1);
		GameUIManager.Instance.ShowModule(UISceneModuleType.BossGift);
		PayBuildPayManage.Instance.AnswerPaidForTest = true;
		Charge(11);
		Assert.Contains("Pay 005", log.ToString());
		Assert.Equal(2000, PlayerPrefs.GetInt("ItemNumCoin"));
		Assert.Equal(2, PlayerPrefs.GetInt("ItemNumBomb"));
		Assert.Equal(1, PlayerPrefs.GetInt("BossGiftIsBuy"));
	}

	[Fact]
	public void EscapeAndCloseButtonClose()
	{
		Input.PressKey(KeyCode.Escape);
		// The Escape key is only read on the next frame.
		scene.Frame();
		AssertClosedAndResumed();
		Assert.Contains("Sound CloseBtClick", log.ToString());
		GameUIManager.Instance.ShowModule(UISceneModuleType.BossGift);
		scene.bossGift.Close();
		AssertClosedAndResumed();
		Assert.Contains("State=点关闭按钮次数", log.ToString());
		GameData.Instance.IsPause = true;
		// Waiting past the countdown after closing leaves a pause set elsewhere untouched, so the
		// closed popup's timer no longer resumes the game.
		scene.Wait(10.1f);
		Assert.True(GameData.Instance.IsPause);
	}
}
