/*
 * Turns guide objects on and off by UIGuideType, whose value indexes the guides array; a type
 * beyond the array's length throws.
 */
using UnityEngine;

public enum UIGuideType
{
	GamePlayerMoveGuide,
}

public class UIGuideControllor : MonoBehaviour
{
	public static UIGuideControllor Instance = null;
	/// <summary>
	/// The guide objects, indexed by UIGuideType.
	/// </summary>
	public GameObject[] guides;

	void Awake()
	{
		Instance = this;
	}

	public void Show(UIGuideType type)
	{
		guides[(int)type].SetActive(true);
	}

	public void Hide(UIGuideType type)
	{
		guides[(int)type].SetActive(false);
	}
}
