/*
 * Shows the current level's dialog lines one at a time, each in a left or right panel with a
 * character sprite, and then hands control to GameController to start the run. Init must run
 * before ShowDialog, because it loads the level's lines and resets the index. ShowDialog displays
 * the line at the index and starts TimeHide. When that timer ends, or when OnButtonClick is
 * called, Hide advances the index and either shows the next line or calls PlayerDownRoadToRun.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class DialogBox : MonoBehaviour {
	public static DialogBox Instance = null;
	public GameObject LeftDialog;
	public GameObject RightDialog;
	public GameObject LeftDialogContent;
	public GameObject RightDialogContent;
	public EasyFontTextMesh LeftDialogText;
	public EasyFontTextMesh RightDialogText;
	public tk2dSprite LeftCharacterImage;
	public tk2dSprite RightCharacterImage;
	private List<DialogStru> dialogList;
	private float TimeHideTime = 2.0f;
	private string modelImageName;
	private int dialogId = 0;
	public void Init(){
		Instance = this;
		dialogId = 0;
		dialogList = DialogData.Instance.GetDialogList(PlayerData.Instance.GetSelectedLevel());
	}
	public void ShowDialog(){
		// If the level has no lines, the run starts at once and the box is never shown.
		if(dialogList.Count == 0){
			GameController.Instance.PlayerDownRoadToRun();
			return ;
		}
		GameData.Instance.IsPause = false;
		GamePlayerUIControllor.Instance.HideSomeBtn();
		gameObject.SetActive(true);
		// dialogId is reset only by Init, so each call shows the next line of this level.
		DialogStru dialog = dialogList[dialogId];
		modelImageName = dialog.modelImage;
		TimeHideTime = dialog.delayTime;
		if(dialog.isLeft){
			ShowLeftDialog();
			HideRightDialog();
		}else{
			HideLeftDialog();
			ShowRightDialog();
		}
		StartCoroutine("TimeHide");
	}
	public void ShowLeftDialog(){
		LeftDialog.SetActive(true);
		if(LeftDialogContent.GetComponent<UIBoxTween>() != null){
			LeftDialogContent.GetComponent<UIBoxTween>().ShowUIBoxTween();
		}
		LeftDialogText.text = dialogList[dialogId].dialogText;
		LeftCharacterImage.SetSprite(modelImageName);
	}
	public void ShowRightDialog(){
		RightDialog.SetActive(true);
		if(RightDialogContent.GetComponent<UIBoxTween>() != null){
			RightDialogContent.GetComponent<UIBoxTween>().ShowUIBoxTween();
		}
		RightDialogText.text = dialogList[dialogId].dialogText;
		RightCharacterImage.SetSprite(modelImageName);
	}
	public void HideLeftDialog(){
		LeftDialog.SetActive(false);
	}
	
	public void HideRightDialog(){
		RightDialog.SetActive(false);
	}
	public void Hide(){
		gameObject.SetActive(false);
		dialogId++;
		if(dialogId < dialogList.Count){
			ShowDialog();
		}else{
			GameController.Instance.PlayerDownRoadToRun();
		}
	}
	
	IEnumerator TimeHide(){
		while(TimeHideTime > 0){
			// While IsPause is set, this inner loop only waits frames, so paused time does not
			// count toward the line's delay.
			while(GameData.Instance.IsPause){
				yield return null;
			}
			TimeHideTime -= Time.deltaTime;
			yield return null;
        }
		Hide();
	}
	
	public void OnButtonClick() {
		// Stopping the timer first keeps it from calling Hide a second time for the same line.
		StopCoroutine("TimeHide");
		Hide();
	}
}
