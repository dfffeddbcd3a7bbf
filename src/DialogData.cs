/*
 * Lazily created singleton that reads the "Data/DialogData" table and turns its rows into
 * DialogStru records. GetDialogList keeps rows in table order, which is the order DialogBox shows
 * them in.
 */
using System.Collections.Generic;
public class DialogData : IData
{
	private static DialogData instance;
	private DialogData()
	{
		InitData("Data/DialogData");
	}

	public static DialogData Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DialogData();
			}
			return instance;
		}
	}
	protected override string GetProperty(string name, int id)
	{
		return base.GetProperty(name, id);
	}


	public int GetLevelId(int Id)
	{       
		return int.Parse(GetProperty("LevelId", Id));
	}
	public string GetModelImage(int Id)
	{       
		return GetProperty("ModelImage", Id);
	}
	public string GetDialogText(int Id)
	{       
		return GetProperty("DialogText", Id);
	}
	public bool GetIsLeft(int Id)
	{       
		return bool.Parse(GetProperty("IsLeft", Id));
	}
	public float GetDelayTime(int Id)
	{       
		return float.Parse(GetProperty("DelayTime", Id));
	}
	public List<DialogStru> GetDialogList(int levelid){
		List<DialogStru> li = new List<DialogStru>();
		// Row 0 is never read. For example, if GetDataRow() returns 4, rows 1, 2 and 3 are read.
		for (int i = 1; i <= GetDataRow() - 1; i++)
		{
			DialogStru ds = new DialogStru();
			ds.id = i;
			ds.levelId = GetLevelId(i);
			ds.modelImage = GetModelImage(i);
			ds.dialogText = GetDialogText(i);
			// Every row is parsed before the level check, so a malformed cell in any row stops the
			// list from loading for all levels.
			ds.isLeft = GetIsLeft(i);
			ds.delayTime = GetDelayTime(i);
			if(ds.levelId == levelid){
				li.Add(ds);
			}
		}
		return li;
	}
}
public class DialogStru{
	public int id;
	public int levelId;
	public string modelImage;
	public string dialogText;
	public bool isLeft;
	public float delayTime;
	public DialogStru(){
	}
}
