/*
 * Scales bar's x to the given fraction; y and z stay.
 */
using UnityEngine;

public class ProgressBarNoMask : MonoBehaviour
{
	public Transform bar;

	public void SetProgress(float fraction)
	{
		bar.localScale = new Vector3(fraction, bar.localScale.y, bar.localScale.z);
	}
}
