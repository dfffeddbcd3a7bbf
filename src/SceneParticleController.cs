using System.Collections;
using UnityEngine;

public class SceneParticleController : MonoBehaviour
{
	public static SceneParticleController Instance = null;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Places the effect; there is no particle renderer here, so it is a blank placeholder object.
	/// A recycleTime above 0 recycles it after that time.
	/// </summary>
	public Transform PlayParticle(string name, Vector3 position, Transform parent, float recycleTime)
	{
		Transform particle = new GameObject(name).transform;
		particle.SetParent(parent);
		particle.position = position;
		if (recycleTime > 0f)
		{
			Recycle(particle, recycleTime);
		}
		return particle;
	}

	public void Recycle(Transform particle, float delay)
	{
		StartCoroutine(RecycleLater(particle, delay));
	}

	IEnumerator RecycleLater(Transform particle, float delay)
	{
		yield return new WaitForSeconds(delay);
		particle.gameObject.SetActive(false);
	}
}
