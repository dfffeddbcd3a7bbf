using UnityEngine;

public class ProgressBarNoMask : MonoBehaviour
{
	public Transform bar;

	/// <summary>
	/// Scales the bar's x to the fraction.
	/// </summary>
	public void SetProgress(float fraction)
	{
		bar.localScale = new Vector3(fraction, bar.localScale.y, bar.localScale.z);
	}
}
