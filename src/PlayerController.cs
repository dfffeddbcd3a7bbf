using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public static PlayerController Instance = null;
	/// <summary>
	/// True while the ultimate runs.
	/// </summary>
	public bool UltimateState;
	public UltimateController ultimateController;

	void Awake()
	{
		Instance = this;
	}
}
