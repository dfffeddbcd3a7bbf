/*
 * Holds the scene's enemy objects; KillAll deactivates each, then empties the list, so repeat
 * calls do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateEnemyManager : MonoBehaviour
{
	public static CreateEnemyManager Instance = null;
	public List<GameObject> enemies = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public void KillAll()
	{
		foreach (GameObject enemy in enemies)
		{
			enemy.SetActive(false);
		}
		enemies.Clear();
	}
}
