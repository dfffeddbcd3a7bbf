/*
 * Base for UI boxes: Show activates and centres the box, Hide deactivates and parks it off screen;
 * Back hides.
 */
using UnityEngine;

public class UIBoxBase : MonoBehaviour
{
	public virtual void Init()
	{
	}

	public virtual void Show()
	{
		gameObject.SetActive(true);
		transform.localPosition = Vector3.zero;
	}

	public virtual void Hide()
	{
		gameObject.SetActive(false);
		transform.localPosition = GlobalConst.LeftHidePos;
	}

	public virtual void Back()
	{
		Hide();
	}
}
