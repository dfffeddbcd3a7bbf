/*
 * Checks the level-start dialog box. Level saves SelectedLevel and runs one frame, which opens
 * that level's lines. Wait then advances time to step through them. The tests cover line order and
 * sides, pausing, tapping and the hand-off to the guide.
 */
using UnityEngine;
using Xunit;

// The engine's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DialogTests
{
	Scene scene = new Scene();

	void Level(int level)
	{
		PlayerPrefs.SetInt("SelectedLevel", level);
		scene.Frame();
	}

	[Fact]
	public void LevelOpensWithItsLinesInOrderThenTheShipGetsControl()
	{
		Level(1);
		Assert.Equal("敌机群正在逼近，立即起飞！", scene.dialogBox.LeftDialogText.text);
		Assert.Equal("head_captain", scene.dialogBox.LeftCharacterImage.spriteName);
		// Each wait ends just past the current line's display time, so one line has advanced.
		scene.Wait(2.1f);
		Assert.Equal("收到，我会守住这片天空。", scene.dialogBox.RightDialogText.text);
		Assert.False(scene.dialogBox.LeftDialog.activeSelf);
		scene.Wait(2.6f);
		Assert.Equal("小心，它们的首领就在后面。", scene.dialogBox.LeftDialogText.text);
		scene.Wait(2.1f);
		Assert.False(scene.dialogBox.gameObject.activeSelf);
		Assert.True(scene.guide.activeSelf);
		PlayerPrefs.SetInt("SelectedLevel", 2);
		// Init and ShowDialog reload lines for the newly saved level without running a frame.
		scene.dialogBox.Init();
		scene.dialogBox.ShowDialog();
		Assert.Equal("你们的战机到此为止了。", scene.dialogBox.RightDialogText.text);
	}

	[Fact]
	public void PausedTimeDoesNotCount()
	{
		Level(1);
		GameData.Instance.IsPause = true;
		// Three seconds spent paused leave the first line showing; only unpaused time counts.
		scene.Wait(3f);
		Assert.Equal("敌机群正在逼近，立即起飞！", scene.dialogBox.LeftDialogText.text);
		GameData.Instance.IsPause = false;
		scene.Wait(2.1f);
		Assert.True(scene.dialogBox.RightDialog.activeSelf);
	}

	[Fact]
	public void TapMovesOnExactlyOneLine()
	{
		Level(2);
		scene.Wait(2.9f);
		// The tap lands at 2.9 s and advances one line. Another 1.9 s later the box is still open,
		// so the tap did not skip the remaining lines.
		scene.dialogBox.OnButtonClick();
		Assert.Equal("那就来试试看吧！", scene.dialogBox.LeftDialogText.text);
		scene.Wait(1.9f);
		Assert.True(scene.dialogBox.gameObject.activeSelf);
		Assert.False(scene.guide.activeSelf);
	}

	[Fact]
	public void LevelWithoutLinesGoesStraightToTheShip()
	{
		scene.ship.isGuideing = false;
		// Level 3 has no lines, so with the guide off nothing opens and the game is not paused.
		Level(3);
		Assert.False(scene.dialogBox.gameObject.activeSelf);
		Assert.False(scene.guide.activeSelf);
		Assert.False(GameData.Instance.IsPause);
	}
}
