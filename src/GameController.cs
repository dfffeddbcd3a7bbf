using UnityEngine;

public class GameController : MonoBehaviour
{
	public static GameController Instance = null;
	public DialogBox dialogBox;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// The level opens with its dialog.
	/// </summary>
	void Start()
	{
		dialogBox.Init();
		dialogBox.ShowDialog();
	}

	/// <summary>
	/// After the dialog the ship gets control; a first game shows the move guide before it starts.
	/// </summary>
	public void PlayerDownRoadToRun()
	{
		PlayerMoveController.Instance.IsCanControl = true;
		if (PlayerMoveController.Instance.isGuideing)
		{
			UIGuideControllor.Instance.Show(UIGuideType.GamePlayerMoveGuide);
		}
		else
		{
			StartGame();
		}
	}

	public void StartGame()
	{
		PlayerMoveController.Instance.isGuideing = false;
		GameData.Instance.IsPause = false;
	}

	public void ResumeGame()
	{
		GameData.Instance.IsPause = false;
		PlayerMoveController.Instance.IsCanControl = true;
	}
}
