// The start: does Unity's part and no more. Scene builds the objects the game's scene holds and wires
// them as the editor would; Main reads commands from standard input, one a line, and runs frames of 1/30 s.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the scene in code. AddComponent runs each Awake at once, so static Instance fields point
/// at this scene's components before any frame.
/// </summary>
public class Scene
{
	public const float FrameTime = 1f / 30f;
	public List<GameObject> roots = new List<GameObject>();
	public DialogBox dialogBox;
	public BossGift bossGift;
	public PlayerMoveController ship;
	public GameObject guide, getBt, cancelBt;
	public EasyFontTextMesh title, hint1, hint2, desc1, desc2;
	public tk2dSprite closeBt;

	/// <summary>
	/// An object given a parent goes under it, and one without goes into roots, so every object is
	/// reachable from roots.
	/// </summary>
	GameObject Make(string name, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent); else roots.Add(go);
		return go;
	}

	T Make<T>(string name, Transform parent) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	public Scene()
	{
		// Clears the engine's behaviours, coroutines, tweens, prefs and input before any object is
		// made, so an earlier Scene stops being updated.
		EngineLoop.Reset();
		Camera camera = Make("Main Camera").AddComponent<Camera>();
		// With the 1280-pixel screen height this is 12.8/1280 = 0.01 world units a pixel, so
		// screen point (360, 240) maps to x 0, y -4, the player's start.
		camera.orthographicSize = 6.4f;
		camera.transform.position = new Vector3(0, 0, -10);

		GameObject managers = Make("GameManager");
		GameController game = managers.AddComponent<GameController>();
		guide = Make("MoveGuide");
		guide.SetActive(false);
		managers.AddComponent<UIGuideControllor>().guides = new[] { guide };
		managers.AddComponent<GamePlayerUIControllor>().someBtns = new[] { Make("PauseBtn") };
		managers.AddComponent<SceneParticleController>();
		managers.AddComponent<CreateEnemyManager>().enemies.AddRange(new[] { Make("Enemy1"), Make("Enemy2") });

		GameObject player = Make("Player");
		player.transform.position = new Vector3(0, -4, 0);
		ship = player.AddComponent<PlayerMoveController>();
		// Takes the first-game path: GameController.PlayerDownRoadToRun then shows the move guide
		// instead of calling StartGame.
		ship.isGuideing = true;
		player.AddComponent<PlayerController>().ultimateController = player.AddComponent<UltimateController>();

		// GameController.Start calls Init and ShowDialog on this box during the first frame, so it
		// must be assigned before any frame runs.
		game.dialogBox = dialogBox = Make("DialogBox").AddComponent<DialogBox>();
		dialogBox.gameObject.SetActive(false);
		foreach (bool left in new[] { true, false })
		{
			string side = left ? "Left" : "Right";
			GameObject panel = Make(side + "Dialog", dialogBox.transform);
			GameObject content = Make(side + "Content", panel.transform);
			content.AddComponent<UIBoxTween>();
			EasyFontTextMesh text = Make<EasyFontTextMesh>(side + "Text", content.transform);
			tk2dSprite head = Make<tk2dSprite>(side + "Head", content.transform);
			if (left) { dialogBox.LeftDialog = panel; dialogBox.LeftDialogContent = content; dialogBox.LeftDialogText = text; dialogBox.LeftCharacterImage = head; }
			else { dialogBox.RightDialog = panel; dialogBox.RightDialogContent = content; dialogBox.RightDialogText = text; dialogBox.RightCharacterImage = head; }
		}

		bossGift = Make("BossGift").AddComponent<BossGift>();
		Transform root = bossGift.rootTran = Make("Root", bossGift.transform).transform;
		bossGift.btnTRan = Make("Btn", root).transform;
		bossGift.btnText = Make<EasyFontTextMesh>("BtnText", bossGift.btnTRan);
		bossGift.powerTran = Make("Power", root).transform;
		bossGift.powerBg = Make("PowerBg", bossGift.powerTran).transform;
		bossGift.powerMask = Make<tk2dUIMask>("PowerMask", bossGift.powerTran);
		bossGift.handTran = Make("Hand", root).transform;
		bossGift.chargingInfo = Make<EasyFontTextMesh>("ChargingInfo", root);
		bossGift.timeText = Make<EasyFontTextMesh>("TimeText", root);
		bossGift.progress = Make<ProgressBarNoMask>("Progress", root);
		bossGift.progress.bar = Make("Bar", bossGift.progress.transform).transform;
		// Starts inactive and parked at LeftHidePos, the state UIBoxBase.Hide leaves; Show brings
		// it back to local zero.
		bossGift.gameObject.SetActive(false);
		bossGift.transform.localPosition = GlobalConst.LeftHidePos;
		// Indexed by UISceneModuleType, so BossGift, value 0, must be the first entry.
		managers.AddComponent<GameUIManager>().boxes = new UIBoxBase[] { bossGift };

		Transform popup = Make("GiftPopup").transform;
		title = Make<EasyFontTextMesh>("Title", popup);
		hint1 = Make<EasyFontTextMesh>("Hint1", popup);
		hint1.EnableShadow = true;
		hint2 = Make<EasyFontTextMesh>("Hint2", popup);
		hint2.EnableOutline = true;
		desc1 = Make<EasyFontTextMesh>("Desc1", popup);
		desc2 = Make<EasyFontTextMesh>("Desc2", popup);
		getBt = Make("GetBt", popup);
		getBt.transform.localPosition = new Vector3(120, -200, 0);
		getBt.AddComponent<BoxCollider>();
		Make<tk2dSprite>("GetBtBg", getBt.transform).SetSprite("btn_buy");
		Make<EasyFontTextMesh>("GetBtText", getBt.transform);
		Make("UI_libao01_hg", getBt.transform).SetActive(false);
		cancelBt = Make("CancelBt", popup);
		closeBt = Make<tk2dSprite>("CloseBt", popup);
	}

	public void Frame()
	{
		EngineLoop.Frame(FrameTime);
	}

	public void Wait(float seconds)
	{
		// Rounds to whole frames because 1/30 is not exact in float: 1 s gives 30 frames, 0.05 s
		// gives 1.5, which rounds to 2, and 0.01 s gives none.
		for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
	}

	/// <summary>
	/// Presses the pointer at one screen point, moves it to the other in ten frames, and releases it.
	/// </summary>
	public void Drag(float x1, float y1, float x2, float y2)
	{
		// The press flag holds only until this frame ends, so the first Frame sees the press at
		// the start point.
		Input.PressPointer(x1, y1);
		Frame();
		for (int i = 1; i <= 10; i++)
		{
			// Steps linearly and lands exactly on the end point at i = 10; from (0,0) to (100,0),
			// x goes 10, 20 up to 100.
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, 0);
			Frame();
		}
		Input.ReleasePointer();
		Frame();
	}

	public void GiftPopup(PayType payType)
	{
		PayUIConfigurator.PayUIConfig(payType, title, hint1, hint2, desc1, desc2, getBt, cancelBt, closeBt,
			showCancel => Debug.Log("Cancel button shown: " + showCancel));
	}

	public void Show()
	{
		foreach (GameObject go in roots) Show(go.transform, "");
	}

	void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		EasyFontTextMesh text = t.gameObject.GetComponent<EasyFontTextMesh>();
		tk2dBaseSprite sprite = t.gameObject.GetComponent<tk2dBaseSprite>();
		// Prints the name and world position to two decimals, then any text in quotes and any
		// sprite name in brackets.
		Console.WriteLine(indent + t.gameObject.name + " " + t.position + (text != null ? " \"" + text.text + "\"" : "") + (sprite != null ? " [" + sprite.spriteName + "]" : ""));
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}

public static class Program
{
	public static void Main()
	{
		Scene scene = new Scene();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0) continue;
			Console.WriteLine("> " + line);
			switch (a[0])
			{
				// Only stores the pref, which PlayerData.GetSelectedLevel reads later with default
				// 1; no frame runs.
				case "level": PlayerPrefs.SetInt("SelectedLevel", int.Parse(a[1])); break;
				case "wait": scene.Wait(float.Parse(a[1])); break;
				case "tap": scene.dialogBox.OnButtonClick(); scene.Frame(); break;
				case "bossgift": GameUIManager.Instance.ShowModule(UISceneModuleType.BossGift); scene.Frame(); break;
				case "charge":
					// The count defaults to 1. Each click gets its own frame, and a count of 0 or
					// less clicks nothing.
					for (int i = a.Length > 1 ? int.Parse(a[1]) : 1; i > 0; i--) { scene.bossGift.OnClick(); scene.Frame(); }
					break;
				case "close": scene.bossGift.Close(); scene.Frame(); break;
				// The key stays pressed until this frame ends, so GameUIManager.Update backs out
				// of the box opened last.
				case "back": Input.PressKey(KeyCode.Escape); scene.Frame(); break;
				case "drag": scene.Drag(float.Parse(a[1]), float.Parse(a[2]), float.Parse(a[3]), float.Parse(a[4])); break;
				// Parses a PayType name such as BossGift; an unknown name throws, which ends the
				// loop, and no frame runs.
				case "gift": scene.GiftPopup(Enum.Parse<PayType>(a[1])); break;
				case "show": scene.Show(); break;
				default: Console.WriteLine("Unknown command: " + a[0]); break;
			}
		}
	}
}
