using System.Collections.Generic;
using UnityEngine;

public enum UISceneModuleType
{
	BossGift,
}

public class GameUIManager : MonoBehaviour
{
	public static GameUIManager Instance = null;
	/// <summary>
	/// The UI boxes, indexed by UISceneModuleType.
	/// </summary>
	public UIBoxBase[] boxes;
	private List<UISceneModuleType> openModules = new List<UISceneModuleType>();

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		// Escape backs out of the box opened last.
		if (Input.GetKeyDown(KeyCode.Escape) && openModules.Count > 0)
		{
			boxes[(int)openModules[openModules.Count - 1]].Back();
		}
	}

	public void ShowModule(UISceneModuleType type)
	{
		boxes[(int)type].Init();
		boxes[(int)type].Show();
		openModules.Add(type);
	}

	public void HideModule(UISceneModuleType type)
	{
		openModules.Remove(type);
	}
}
