using System.Collections;
using UnityEngine;

public class UltimateController : MonoBehaviour
{
	/// <summary>
	/// How long the charged wave lasts, in seconds.
	/// </summary>
	public float duration = 3f;

	public void Init()
	{
		StartCoroutine(Release());
	}

	IEnumerator Release()
	{
		PlayerController.Instance.UltimateState = true;
		yield return new WaitForSeconds(duration);
		PlayerController.Instance.UltimateState = false;
	}
}
