using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Base of the data tables: a tab-separated TextAsset whose row 0 holds the column names.
/// </summary>
public class IData
{
	private List<string[]> rows = new List<string[]>();

	protected void InitData(string path)
	{
		foreach (string line in Resources.Load<TextAsset>(path).text.Split('\n'))
		{
			if (line.Trim().Length > 0)
			{
				rows.Add(line.TrimEnd('\r').Split('\t'));
			}
		}
	}

	protected virtual string GetProperty(string name, int id)
	{
		return rows[id][System.Array.IndexOf(rows[0], name)];
	}

	/// <summary>
	/// The number of rows, row 0 counted.
	/// </summary>
	public int GetDataRow()
	{
		return rows.Count;
	}
}
