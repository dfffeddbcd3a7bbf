/*
 * The static Instance holds the last awakened copy; HideSomeBtn deactivates each object in
 * someBtns.
 */
using UnityEngine;

public class GamePlayerUIControllor : MonoBehaviour
{
	public static GamePlayerUIControllor Instance = null;
	public GameObject[] someBtns;

	void Awake()
	{
		Instance = this;
	}

	public void HideSomeBtn()
	{
		foreach (GameObject btn in someBtns)
		{
			btn.SetActive(false);
		}
	}
}
