/*
 * Tests dragging the ship. The constructor turns the guide off, selects level 3 and runs a frame,
 * which leaves the ship at (0, -4). A drag moves the ship by the pointer's world movement, clamped
 * to the view. For example, 360,240 to 460,440 is 100 by 200 pixels, which becomes 1 by 2 units,
 * giving (1, -2).
 */
using UnityEngine;
using Xunit;

public class ShipControlTests
{
	Scene scene = new Scene();

	public ShipControlTests()
	{
		scene.ship.isGuideing = false;
		PlayerPrefs.SetInt("SelectedLevel", 3);
		scene.Frame();
	}

	void AssertShipAt(float x, float y)
	{
		Assert.Equal(new Vector3(x, y, 0).ToString(), scene.ship.transform.position.ToString());
	}

	[Fact]
	public void DragMovesTheShipByThePointersWorldMovement()
	{
		scene.Drag(360, 240, 460, 440);
		AssertShipAt(1, -2);
	}

	[Fact]
	public void ShipStaysInsideTheView()
	{
		// A far drag stops at x 3 and y 3.5. The drag back stops at x -3 and y -6.
		scene.Drag(360, 240, 1060, 1240);
		AssertShipAt(3, 3.5f);
		scene.Drag(360, 1000, -360, 0);
		AssertShipAt(-3, -6);
	}

	[Fact]
	public void MoveIsSmoothedWhileTheUltimateRuns()
	{
		PlayerController.Instance.UltimateState = true;
		scene.ship.smooth = 15;
		Input.PressPointer(360, 240);
		scene.Frame();
		Input.mousePosition = new Vector3(460, 240, 0);
		scene.Frame();
		// With smooth at 15, one frame covers half of the 1-unit target move.
		AssertShipAt(0.5f, -4);
	}

	[Fact]
	public void TurningControlOffEndsTheDrag()
	{
		Input.PressPointer(360, 240);
		scene.Frame();
		scene.ship.IsCanControl = false;
		// Switching control off drops the held press, so the later pointer move does not move the
		// ship.
		scene.ship.IsCanControl = true;
		Input.mousePosition = new Vector3(460, 340, 0);
		scene.Frame();
		AssertShipAt(0, -4);
	}

	[Fact]
	public void OnATouchScreenOnlyOneMovingFingerMovesTheShip()
	{
		Input.touchSupported = true;
		Input.touchCount = 1;
		// A stationary finger and a two-finger touch both leave the ship still. With zero touches
		// the pointer still moves it, from (1, -2) to (2, -1).
		Input.touchPhase = TouchPhase.Stationary;
		scene.Drag(360, 240, 460, 440);
		AssertShipAt(0, -4);
		Input.touchCount = 2;
		Input.touchPhase = TouchPhase.Moved;
		scene.Drag(360, 240, 460, 440);
		AssertShipAt(0, -4);
		Input.touchCount = 1;
		scene.Drag(360, 240, 460, 440);
		AssertShipAt(1, -2);
		Input.touchCount = 0;
		scene.Drag(360, 240, 460, 340);
		AssertShipAt(2, -1);
	}

	[Fact]
	public void FirstDragDuringTheGuideHidesItThenStartsTheGame()
	{
		// A fresh Scene restores the default guide, which the constructor's scene had turned off.
		scene = new Scene();
		PlayerPrefs.SetInt("SelectedLevel", 3);
		scene.Frame();
		Assert.True(scene.guide.activeSelf);
		scene.Drag(360, 240, 460, 440);
		// The guide stays up for at least 0.5 s after the drag and is gone by 0.8 s. isGuideing
		// clears only by 1.3 s.
		scene.Wait(0.5f);
		Assert.True(scene.guide.activeSelf);
		scene.Wait(0.3f);
		Assert.False(scene.guide.activeSelf);
		Assert.True(scene.ship.isGuideing);
		scene.Wait(0.5f);
		Assert.False(scene.ship.isGuideing);
	}
}
