/*
 * Grows the object from zero scale to full over 0.2 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class UIBoxTween : MonoBehaviour
{
	public void ShowUIBoxTween()
	{
		transform.localScale = Vector3.zero;
		transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.Linear);
	}
}
