using UnityEngine;

public class GameData : SingletonBase<GameData>
{
	public bool IsPause;
}

public static class GlobalConst
{
	/// <summary>
	/// Where hidden UI boxes park, off screen.
	/// </summary>
	public static readonly Vector3 LeftHidePos = new Vector3(-2000f, 0f, 0f);
}
